/*
 * Tests the swipe input, the fury recolouring of balls and the block colour lookup. Objects are
 * built with Scene helpers and driven through pointer events, FuryManager calls, palette changes
 * and EngineLoop frames.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SnakeBalls;
using UniButton;
using Xunit;

public class SnakeBallsTests : EngineTest
{
    static readonly Color red = new Color(1f, 0f, 0f), blue = new Color(0f, 0f, 1f);

    /// <summary>
    /// Presses and then drags to (x, y), as a single swipe.
    /// </summary>
    static void Drag(TouchButtonController touch, float x, float y)
    {
        touch.OnPointerDown(new PointerEventData());
        touch.OnDrag(new PointerEventData { position = new Vector2(x, y) });
    }

    [Fact]
    public void GameSwipe_TakesTheLargerAxis_TiesVertical_OnlyWhileSwiping()
    {
        TouchButtonController touch = new GameObject("touch").AddComponent<TouchButtonController>();
        GameSwipe swipe = Scene.Swipe(touch);
        // A second GameSwipe must not replace the instance, and the direction starts as up.
        Scene.Swipe(touch);
        Assert.Same(swipe, GameSwipe.Instance);
        Assert.Equal(Vector3.up, swipe.CurrentDirection);

        // |-50| > |30|, so the swipe is vertical and points down. The pointer up at (80, 10) that
        // follows is not a swipe and keeps that direction.
        Drag(touch, 30f, -50f);
        Assert.Equal(new Vector3(0f, -1f, 0f), swipe.CurrentDirection);
        touch.OnPointerUp(new PointerEventData { position = new Vector2(80f, 10f) });
        Assert.Equal(new Vector3(0f, -1f, 0f), swipe.CurrentDirection);

        Drag(touch, 80f, 10f);
        Assert.Equal(Vector3.right, swipe.CurrentDirection);
        // |-40| equals |40|, and a tie picks the vertical axis.
        Drag(touch, -40f, 40f);
        Assert.Equal(Vector3.up, swipe.CurrentDirection);
    }

    [Fact]
    public void FuryColorController_ColoursEveryBallDuringFury_ThenGivesTheirOwnColourBack()
    {
        FuryManager fury = new GameObject("fury").AddComponent<FuryManager>();
        fury.furyColor = red;
        BallSnake snake = new GameObject("snake").AddComponent<BallSnake>();
        Ball first = Scene.Ball(snake, blue);
        BallSnake_FuryColorController controller = Scene.FuryColors(snake);
        // The controller stays disabled until fury starts.
        Assert.False(controller.enabled);

        fury.StartFury();
        Assert.Equal(red, first.spriteRenderer.color);
        // A ball added during fury turns red only after the next frame.
        Ball added = Scene.Ball(snake, blue);
        EngineLoop.Frame();
        Assert.Equal(red, added.spriteRenderer.color);

        // Stopping fury gives each ball its own blue back and disables the controller again.
        fury.StopFury();
        Assert.Equal(new[] { blue, blue }, new[] { first.spriteRenderer.color, added.spriteRenderer.color });
        Assert.False(controller.enabled);
    }

    [Fact]
    public void BlockColorManager_TakesTheBlockColours_AtStartAndOnEachPaletteChange()
    {
        var manager = Scene.PaletteManager(Scene.Palette("first", ("BlockBegin", red), ("BlockEnd", blue)));
        BlockColorManager blocks = Scene.BlockColors();
        // The first frame reads BlockBegin and BlockEnd, while a later palette change updates them
        // with no frame needed.
        EngineLoop.Frame();
        Assert.Equal(new[] { red, blue }, new[] { blocks.begin, blocks.end });

        manager.PaletteAsset = Scene.Palette("second", ("BlockBegin", blue), ("BlockEnd", red));
        Assert.Equal(new[] { blue, red }, new[] { blocks.begin, blocks.end });
    }
}
