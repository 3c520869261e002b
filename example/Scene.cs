using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.SimpleGame;
using GameFramework.SimpleGame.Skin;
using SnakeBalls;
using UniActivation;
using UniButton;
using UniMixPanel;
using UniPalette;
using UniPalette.ABTest;
using UniSkin;
using UniTenjin;

/// <summary>
/// Builds in code what the game's scene holds: the components with their fields joined before they
/// wake, as a loaded scene's are. Art is blank placeholders.
/// </summary>
public static class Scene
{
    //ENGINE
    /// <summary>
    /// A component on a GameObject of its own that wakes once join has set its fields.
    /// </summary>
    public static T Joined<T>(string name, System.Action<T> join) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        join(component);
        gameObject.SetActive(true);
        return component;
    }

    /// <summary>
    /// Sets a private serialized field, as the scene's data does.
    /// </summary>
    public static void Serialize(Object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    //GAMEFRAMEWORK
    public static MoneyCounter MoneyCounter()
    {
        return Joined<MoneyCounter>("MoneyCounter", counter => counter.textComponent = counter.gameObject.AddComponent<Text>());
    }

    //PALETTE
    public static PaletteAsset Palette(string name, params (string name, Color color)[] colors)
    {
        PaletteAsset asset = new PaletteAsset { name = name };
        asset.palette.colors = colors.Select(c => new Palette.PaletteColor { name = c.name, color = c.color }).ToList();
        return asset;
    }

    public static PaletteManager PaletteManager(PaletteAsset asset)
    {
        PaletteManager manager = new GameObject("PaletteManager").AddComponent<PaletteManager>();
        manager.PaletteAsset = asset;
        return manager;
    }

    /// <summary>
    /// The coloured component T and its applicator A on one GameObject.
    /// </summary>
    public static T Applied<T, A>(string colorName) where T : Component, new() where A : PaletteApplicatorBase_OneColor, new()
    {
        return Joined<T>(typeof(A).Name, coloured => coloured.gameObject.AddComponent<A>().colorName = colorName);
    }

    public static BlockColorManager BlockColors()
    {
        GameObject gameObject = new GameObject("BlockColorManager");
        gameObject.AddComponent<PaletteApplicator_BlockColorManager>();
        return gameObject.AddComponent<BlockColorManager>();
    }

    //AB TESTS
    public static ABTest_SelectPaletteAsset SelectPaletteTest(string cohortName, PaletteManager manager, PaletteAsset asset)
    {
        return Joined<ABTest_SelectPaletteAsset>("ABTest_" + cohortName, test =>
        {
            test.cohort = new Cohort { cohortName = cohortName };
            test.paletteManager = manager;
            test.paletteAsset = asset;
        });
    }

    public static ABTestUnion Union(string cohortName, params ABTestBase[] tests)
    {
        ABTestUnion union = new GameObject("ABTestUnion_" + cohortName).AddComponent<ABTestUnion>();
        union.cohort = new Cohort { cohortName = cohortName };
        union.abTests = tests.ToList();
        return union;
    }

    public static Toggle ToggleActivation(ABTestBase test)
    {
        return Joined<Toggle>("Toggle_" + test.name, toggle =>
        {
            ABTest_ToggleActivation activation = toggle.gameObject.AddComponent<ABTest_ToggleActivation>();
            activation.abTest = test;
            activation.label = toggle.gameObject.AddComponent<Text>();
        });
    }

    //SNAKE
    public static Ball Ball(BallSnake snake, Color color)
    {
        Ball ball = new GameObject("Ball").AddComponent<Ball>();
        ball.spriteRenderer = ball.gameObject.AddComponent<SpriteRenderer>();
        ball.color = color;
        snake.Balls.Add(ball);
        return ball;
    }

    public static BallSnake_FuryColorController FuryColors(BallSnake snake)
    {
        return Joined<BallSnake_FuryColorController>("FuryColors", controller => controller.snake = snake);
    }

    public static GameSwipe Swipe(TouchButtonController touch)
    {
        return Joined<GameSwipe>("GameSwipe", swipe => swipe.touchButtonController = touch);
    }

    //TIMED GIFT
    public class TimedGift
    {
        public TimedGiftManager manager;
        public SkinSelectorsSpawner shop;
        public GiftPopUp popUp;
        public GameObject popUpShown;
        public Button closeButton;
        public GameObject root;
        public Button giftButton;
        public TimedGiftButtonStateController state;
        public TimedGiftButtonActivator buttonActivator;
    }

    /// <summary>
    /// The shop of skins (the first one free), the gift pop-up, the manager and the gift button.
    /// </summary>
    public static TimedGift TimedGiftScreen(params string[] skins)
    {
        TimedGift gift = new TimedGift();

        gift.shop = Joined<SkinSelectorsSpawner>("Shop", shop =>
        {
            shop.skinSelectorPrefab = SkinBlock("SkinPrefab", 100).skinSelector;
            shop.skins.AddRange(skins);
        });
        Serialize(gift.shop.SkinSelectors[0].GetComponent<LockedBlock>(), "skinCost", 0);

        gift.popUpShown = new GameObject("GiftPopUp_Shown");
        gift.closeButton = gift.popUpShown.AddComponent<Button>();
        CloseGiftPopUpButton close = gift.popUpShown.AddComponent<CloseGiftPopUpButton>();
        gift.popUp = close.popUp = Joined<GiftPopUp>("GiftPopUp", popUp =>
        {
            popUp.activator = popUp.gameObject.AddComponent<Activator>();
            popUp.activator.gameObjects = new List<GameObject> { null, gift.popUpShown };
            popUp.lockedBlock = SkinBlock("GiftSkin", 0);
            popUp.skinSelector = popUp.lockedBlock.skinSelector;
        });

        gift.manager = new GameObject("TimedGiftManager").AddComponent<TimedGiftManager>();
        gift.manager.skinSelectorsSpawner = gift.shop;
        gift.manager.giftPopUp = gift.popUp;
        gift.manager.useNotification = true;
        gift.manager.progressiveTimeBetweenGift_InSeconds.AddRange(new float[] { 60, 600, 3600 });
        gift.manager.debug_progressiveTimeBetweenGift_InSeconds.AddRange(new float[] { 0, 10 });

        gift.root = new GameObject("TimedGiftButton");
        gift.giftButton = gift.root.AddComponent<Button>();
        gift.root.AddComponent<OpenTimedGiftButton>();
        gift.state = gift.root.AddComponent<TimedGiftButtonStateController>();
        gift.state.giftButton = gift.giftButton;
        gift.state.giftImage = gift.root.AddComponent<Image>();
        gift.state.lockedGiftSprite = new Sprite { name = "GiftLocked" };
        gift.state.unlockedGiftSprite = new Sprite { name = "GiftUnlocked" };
        gift.state.countdownTextComponent = new GameObject("Countdown").AddComponent<Text>();
        gift.state.notificationActivator = new GameObject("NotificationMark").AddComponent<Activator>();

        gift.buttonActivator = Joined<TimedGiftButtonActivator>("TimedGiftScreen", activator =>
        {
            activator.timedGiftButtonRoot = gift.root;
            activator.giftButton = gift.giftButton;
        });
        return gift;
    }

    /// <summary>
    /// A skin selector with the block that locks it.
    /// </summary>
    static LockedBlock SkinBlock(string name, int cost)
    {
        GameObject gameObject = new GameObject(name);
        LockedBlock block = gameObject.AddComponent<LockedBlock>();
        block.skinSelector = gameObject.AddComponent<SkinSelector>();
        block.lockActivator = gameObject.AddComponent<SkinLockActivator>();
        block.lockActivator.skinSelector = block.skinSelector;
        gameObject.AddComponent<LockedBlock_Reference>().lockedBlock = block;
        Serialize(block, "skinCost", cost);
        return block;
    }

    //REPORTING
    public static TenjinManager Tenjin(string apiKey)
    {
        TenjinManager tenjin = new GameObject("TenjinManager").AddComponent<TenjinManager>();
        tenjin.apiKey = apiKey;
        return tenjin;
    }
}
