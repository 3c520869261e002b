using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameFramework.GameMode;
using GameFramework.SimpleGame;
using SnakeBalls;
using UniButton;
using UniFacebook;
using UniPalette;
using selsavio;

/// <summary>
/// Does the engine's part: loads the scene, runs a few frames, delivers a swipe and clicks, pauses
/// and resumes once. What it shows is the scripts' own Debug.Log output.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // managers
        new GameObject("GameModeManager").AddComponent<GameModeManager>().gameModeNames = new System.Collections.Generic.List<string> { "Classic" };
        new GameObject("MoneyManager").AddComponent<MoneyManager>();
        Scene.MoneyCounter();

        // palette, its applicators and its A/B tests
        PaletteAsset day = Scene.Palette("Day", ("Background", new Color(0.9f, 0.9f, 1f)), ("Text", new Color(0f, 0f, 0f)), ("BlockBegin", new Color(0.2f, 0.8f, 0.2f)), ("BlockEnd", new Color(0.8f, 0.2f, 0.2f)));
        PaletteAsset night = Scene.Palette("Night", ("Background", new Color(0f, 0f, 0.2f)), ("Text", Color.white), ("BlockBegin", new Color(0f, 0.4f, 0.6f)), ("BlockEnd", new Color(0.6f, 0f, 0.4f)));
        PaletteManager paletteManager = Scene.PaletteManager(day);
        Scene.Applied<Camera, PaletteApplicator_CameraBackgroundColor>("Background");
        Scene.Applied<Image, PaletteApplicator_ImageColor>("Background");
        Scene.Applied<Text, PaletteApplicator_TextColor>("Text");
        Scene.Applied<ParticleSystem, PaletteApplicator_ParticleSystemStartColor>("BlockBegin");
        Scene.BlockColors();
        Toggle nightToggle = Scene.ToggleActivation(Scene.Union("Night", Scene.SelectPaletteTest("NightPalette", paletteManager, night)));

        // fading
        GameObject fade = new GameObject("Fade");
        LinkCanvasRendererAlphaToCanvasGroupAlpha link = fade.AddComponent<LinkCanvasRendererAlphaToCanvasGroupAlpha>();
        link.canvasFrom = fade.AddComponent<CanvasRenderer>();
        link.canvasGroupTo = fade.AddComponent<CanvasGroup>();

        // snake, fury and swipe
        new GameObject("FuryManager").AddComponent<FuryManager>().furyColor = new Color(1f, 0.5f, 0f);
        BallSnake snake = new GameObject("BallSnake").AddComponent<BallSnake>();
        Scene.Ball(snake, Color.white);
        Scene.Ball(snake, Color.white);
        Scene.FuryColors(snake);
        TouchButtonController touch = new GameObject("TouchArea").AddComponent<TouchButtonController>();
        Scene.Swipe(touch);

        // timed gift; its debug timings let the first gift open at once
        Scene.TimedGift gift = Scene.TimedGiftScreen("Classic", "Tennis", "Planet", "Candy");
        gift.manager.debug_timings = true;

        // reporting
        Scene.Tenjin("EXAMPLE_TENJIN_KEY");
        new GameObject("FacebookManager").AddComponent<FacebookManager>();

        for (int i = 0; i < 3; ++i) EngineLoop.Frame();

        // a swipe to the right, then the night palette switched on from its toggle
        touch.OnPointerDown(new PointerEventData { position = new Vector2(0f, 0f) });
        touch.OnDrag(new PointerEventData { position = new Vector2(80f, 10f) });
        touch.OnPointerUp(new PointerEventData { position = new Vector2(80f, 10f) });
        nightToggle.isOn = true;
        EngineLoop.Frame();

        // the ready gift opened, then its pop-up closed
        gift.giftButton.OnPointerClick(new PointerEventData());
        EngineLoop.Frame();
        gift.closeButton.OnPointerClick(new PointerEventData());
        EngineLoop.Frame();

        EngineLoop.Pause(true);
        EngineLoop.Pause(false);
        EngineLoop.Frame();
    }
}
