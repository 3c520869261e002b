/*
 * Tests the timed gift screen: its countdown, the gift button and pop-up, which paid skins it
 * offers, and its push notifications. Scene.TimedGiftScreen builds the screen with a shop of the
 * named skins. PlayerPrefs hold the gift count and the last opening time that set the wait, and
 * EngineLoop frames and pauses drive the updates.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SnakeBalls;
using UniPushNotification;
using UniSkin;
using Xunit;

public class TimedGiftTests : EngineTest
{
    static void SecondsLeft(int seconds)
    {
        // the third gift on waits 3600 s
        PlayerPrefs.SetInt("TimedGiftManager_GiftCount", 2);
        // The last opening is placed 3600 - seconds ago. For example, 125 gives an opening 3475 s
        // ago and 125 s left, and -1 means the gift has been ready for a second.
        PlayerPrefs.SetString("TimedGiftManager_LastOpenGiftTime", DateTime.Now.AddSeconds(seconds - 3600).ToBinary().ToString());
    }

    static SkinLockActivator Lock(Scene.TimedGift gift, int index)
    {
        // Follows the shop's skin selector at this index to the lock activator of its locked
        // block.
        return gift.shop.SkinSelectors[index].GetComponent<LockedBlock_Reference>().lockedBlock.lockActivator;
    }

    static void Click(UnityEngine.UI.Button button)
    {
        button.OnPointerClick(new PointerEventData());
    }

    [Theory]
    [InlineData(3725, "01:02:05", 38)]
    [InlineData(125, "02:05", 60)]
    [InlineData(45, "45", 72)]
    public void Countdown_WhileTheGiftWaits(int seconds, string text, int fontSize)
    {
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "a");
        SecondsLeft(seconds);
        EngineLoop.Frame();

        Assert.Equal(text, gift.state.countdownTextComponent.text);
        Assert.Equal(fontSize, gift.state.countdownTextComponent.fontSize);
        Assert.Same(gift.state.lockedGiftSprite, gift.state.giftImage.sprite);
        Assert.Equal(0, gift.state.notificationActivator.SelectedIndex);
        Assert.False(gift.giftButton.interactable);
    }

    [Fact]
    public void Countdown_OnceReady_HidesTheTextAndLetsTheButtonBeClicked()
    {
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "a");
        SecondsLeft(-1);
        EngineLoop.Frame();

        Assert.False(gift.state.countdownTextComponent.gameObject.activeSelf);
        Assert.Same(gift.state.unlockedGiftSprite, gift.state.giftImage.sprite);
        Assert.Equal(1, gift.state.notificationActivator.SelectedIndex);
        Assert.True(gift.giftButton.interactable);
    }

    [Fact]
    public void Opening_GivesTheLockedPaidSkin_UnlocksItInTheShop_AndCountsTheGift()
    {
        // Once owned is unlocked, gift is the only locked paid skin left. debug_timings brings the
        // next wait down to about 10 s.
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "owned", "gift");
        Lock(gift, 1).Unlocked = true;
        gift.manager.debug_timings = true;
        EngineLoop.Frame();

        Click(gift.giftButton);

        Assert.True(gift.popUp.IsOpen);
        Assert.True(gift.popUpShown.activeSelf);
        Assert.Equal(new[] { "gift" }, gift.popUp.skinSelector.skins);
        Assert.True(Lock(gift, 2).Unlocked);
        Assert.InRange(gift.manager.GiftRemainingTime, 9f, 10f);
        Assert.Contains("PushNotification clear all", Output);
        // No locked paid skin remains, so the button's root is hidden.
        Assert.False(gift.root.activeSelf);

        // Opening from another selector still lists the gifted skin.
        gift.popUp.Open(gift.shop.SkinSelectors[1]);
        Assert.Equal(new[] { "gift" }, gift.popUp.skinSelector.skins);
        gift.root.SetActive(true);
        EngineLoop.Frame();
        // The wait of about 10 s has not passed, so this click adds no second gift.
        Click(gift.giftButton);
        Assert.Equal(1, PlayerPrefs.GetInt("TimedGiftManager_GiftCount", 0));
    }

    [Fact]
    public void Closing_HidesThePopUp_WhichOpensAgainLater_AndHidesWhenDisabled()
    {
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "a");
        Assert.False(gift.popUpShown.activeSelf);
        gift.popUp.Open(gift.shop.SkinSelectors[1]);

        Click(gift.closeButton);
        Assert.False(gift.popUp.IsOpen);
        Assert.False(gift.popUpShown.activeSelf);

        gift.popUp.Open(gift.shop.SkinSelectors[1]);
        Assert.True(gift.popUpShown.activeSelf);
        // Deactivating the pop-up's object also hides its shown part.
        gift.popUp.gameObject.SetActive(false);
        Assert.False(gift.popUpShown.activeSelf);
    }

    [Fact]
    public void Availability_HidesTheButtonWithNoLockedPaidSkin_AndDebugEndOfSkinsUnlocksFromTheFourth()
    {
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "a", "b", "c");
        // debug_endOfSkins unlocks the skins from index 3 on. Skin 2 stays locked and keeps the
        // button shown.
        gift.manager.debug_endOfSkins = true;
        Lock(gift, 1).Unlocked = true;
        EngineLoop.Frame();
        Assert.True(gift.root.activeSelf);
        Assert.True(Lock(gift, 3).Unlocked);

        Lock(gift, 2).Unlocked = true;
        // Disabling and then enabling the activator makes it check again after skin 2 is unlocked.
        gift.buttonActivator.enabled = false;
        gift.buttonActivator.enabled = true;
        EngineLoop.Frame();
        Assert.False(gift.root.activeSelf);
    }

    [Fact]
    public void Notifications_AreScheduledOnPauseWhileASkinRemains_AndClearedWhenNoneDoes()
    {
        Scene.TimedGift gift = Scene.TimedGiftScreen("free", "a");
        EngineLoop.Frame();
        Assert.Contains("PushNotification register", Output);

        DateTime ready = DateTime.Now.AddSeconds(60);
        // Without debug, the notification falls at 15:00 on the day the gift is ready, or at 15:00
        // the next day if that time comes before ready.
        DateTime atThree = ready.Date.AddHours(15);
        EngineLoop.Pause(true);
        Assert.Equal(atThree < ready ? atThree.AddDays(1) : atThree, Assert.Single(PushNotification.Scheduled).Key);

        // With debug_notifications, the notification falls at the ready time itself, within a
        // second.
        gift.manager.debug_notifications = true;
        EngineLoop.Pause(true);
        Assert.InRange((Assert.Single(PushNotification.Scheduled).Key - ready).TotalSeconds, -1, 1);
        EngineLoop.Pause(false);
        Assert.Single(PushNotification.Scheduled);

        // With no locked paid skin left, resuming clears all notifications.
        Lock(gift, 1).Unlocked = true;
        EngineLoop.Pause(false);
        Assert.Empty(PushNotification.Scheduled);
    }
}
