/*
 * Tests the shared framework components by building small scenes with Scene helpers and driving
 * them with EngineLoop frames and property writes. Each test then checks component state, saved
 * PlayerPrefs or the captured console output. EngineTest clears PlayerPrefs and the engine between
 * tests, so each test starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameMode;
using GameFramework.SimpleGame;
using UniMixPanel;
using UniPalette;
using UniPalette.ABTest;
using selsavio;
using Xunit;

public class FrameworkTests : EngineTest
{
    static readonly Color red = new Color(1f, 0f, 0f), blue = new Color(0f, 0f, 1f);

    [Fact]
    public void GameModeManager_KeepsTheFirstAndDestroysTheWholeDuplicate()
    {
        // The duplicate also carries a Camera, so when that Camera is gone, the duplicate's whole
        // GameObject was destroyed and not just its manager.
        GameModeManager first = new GameObject("first").AddComponent<GameModeManager>();
        GameObject second = new GameObject("second");
        second.AddComponent<Camera>();
        second.AddComponent<GameModeManager>();

        Assert.Same(first, GameModeManager.Instance);
        Assert.Null(second.GetComponent<Camera>());
    }

    [Fact]
    public void MoneyManager_AddsToTheSavedBalance_AndTheCounterShowsIt_EvenWhileDisabled()
    {
        MoneyManager manager = new GameObject("MoneyManager").AddComponent<MoneyManager>();
        MoneyCounter counter = Scene.MoneyCounter();
        Assert.Equal("0", counter.textComponent.text);

        manager.AddMoney(5);
        // The counter is disabled before the second change, yet it must still show the new
        // balance. 5 then -8 gives -3, so the balance may go below zero.
        counter.enabled = false;
        manager.AddMoney(-8);

        Assert.Equal(-3, PlayerPrefs.GetInt("Money", 0));
        Assert.Equal("-3", counter.textComponent.text);
    }

    [Fact]
    public void Palette_GetColor_FirstOfDuplicatesWins_UnknownIsWhite()
    {
        // Both entries use key a, so red must win, and the missing key b falls back to white.
        Palette palette = Scene.Palette("p", ("a", red), ("a", blue)).palette;

        Assert.Equal(red, palette.GetColor("a"));
        Assert.Equal(Color.white, palette.GetColor("b"));
    }

    [Fact]
    public void PaletteManager_RecoloursEveryApplicatorOnAChange_AndLateStartersTakeTheCurrentColours()
    {
        PaletteAsset redAsset = Scene.Palette("red", ("c", red)), blueAsset = Scene.Palette("blue", ("c", blue));
        PaletteManager manager = Scene.PaletteManager(redAsset);
        Camera camera = Scene.Applied<Camera, PaletteApplicator_CameraBackgroundColor>("c");
        Image image = Scene.Applied<Image, PaletteApplicator_ImageColor>("c");
        ParticleSystem particles = Scene.Applied<ParticleSystem, PaletteApplicator_ParticleSystemStartColor>("c");
        // One frame lets each applicator run its start and take the red palette.
        EngineLoop.Frame();
        Assert.Equal(red, camera.backgroundColor);

        manager.PaletteAsset = blueAsset;
        // This text is created after the change, so on its start it must read the current blue
        // palette without waiting for another change.
        Text text = Scene.Applied<Text, PaletteApplicator_TextColor>("c");
        EngineLoop.Frame();
        Assert.Equal(new[] { blue, blue, blue, blue }, new[] { camera.backgroundColor, image.color, particles.main.startColor.color, text.color });

        // Setting the same asset again is not a change, so the hand-set red must survive.
        image.color = red;
        manager.PaletteAsset = blueAsset;
        Assert.Equal(red, image.color);
    }

    [Fact]
    public void ABTestUnion_SwitchesItsTestsInOrder_OnlyOnAChange()
    {
        PaletteManager manager = Scene.PaletteManager(Scene.Palette("base"));
        ABTestBase first = Scene.SelectPaletteTest("first", manager, Scene.Palette("first"));
        ABTestBase second = Scene.SelectPaletteTest("second", manager, Scene.Palette("second"));
        ABTestUnion union = Scene.Union("union", first, second);

        // The cohortName log lines prove that first was activated before second.
        union.ActivateTest = true;
        Assert.True(Output.IndexOf("cohortName = first") < Output.IndexOf("cohortName = second"));
        // The union is already active, so setting it true again must leave the directly
        // deactivated second alone.
        second.ActivateTest = false;
        union.ActivateTest = true;
        Assert.True(first.ActivateTest);
        Assert.False(second.ActivateTest);

        union.ActivateTest = false;
        Assert.False(first.ActivateTest);
    }

    [Fact]
    public void ABTest_SelectPaletteAsset_SetsItsPalette_AndEndRestoresTheOneSeenInAwake()
    {
        PaletteAsset start = Scene.Palette("start"), tested = Scene.Palette("tested");
        PaletteManager manager = Scene.PaletteManager(start);
        ABTest_SelectPaletteAsset test = Scene.SelectPaletteTest("B", manager, tested);

        test.ActivateTest = true;
        Assert.Same(tested, manager.PaletteAsset);
        test.ActivateTest = false;
        Assert.Same(start, manager.PaletteAsset);
    }

    [Fact]
    public void ABTest_ToggleActivation_LabelsWithTheCohort_StartsInTheTestState_AndSwitchesIt()
    {
        ABTestUnion test = Scene.Union("B");
        test.ActivateTest = true;
        // The toggle is made after the test is active, so it must start on, and its label is
        // Enable plus the cohort name B.
        Toggle toggle = Scene.ToggleActivation(test);

        Assert.Equal("Enable B", toggle.GetComponent<Text>().text);
        Assert.True(toggle.isOn);
        toggle.isOn = false;
        Assert.False(test.ActivateTest);
    }

    [Fact]
    public void Cohort_GetInCohortProbability_DebugOrNot()
    {
        Assert.Equal(0.05f, new Cohort().GetInCohortProbability(false));
        Assert.Equal(0.5f, new Cohort().GetInCohortProbability(true));
    }

    [Fact]
    public void LinkCanvasRendererAlpha_ScalesAlphaEachLateUpdate()
    {
        GameObject fade = new GameObject("fade");
        LinkCanvasRendererAlphaToCanvasGroupAlpha link = fade.AddComponent<LinkCanvasRendererAlphaToCanvasGroupAlpha>();
        link.canvasFrom = fade.AddComponent<CanvasRenderer>();
        link.canvasGroupTo = fade.AddComponent<CanvasGroup>();
        link.scale = 0.5f;
        link.canvasFrom.SetAlpha(0.4f);

        // In LateUpdate the group takes the renderer alpha times scale, 0.4 * 0.5 = 0.2, compared
        // to five decimals.
        EngineLoop.Frame();

        Assert.Equal(0.2f, link.canvasGroupTo.alpha, 5);
    }
}
