/*
 * Sets the timed gift button's look each LateUpdate from the manager's remaining time. While time
 * remains, the countdown text shows, the gift is locked and not clickable, and the notification
 * activator sits on index 0. Once the countdown reaches zero, the text hides, the unlocked sprite
 * shows, the button becomes clickable and index 1 is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UniActivation;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/TimedGiftButtonStateController")]
	public class TimedGiftButtonStateController : MonoBehaviour
	{
		public Text countdownTextComponent;

		public int fontSize_seconds = 72;
		public int fontSize_minutes = 60;
		public int fontSize_hours = 38;

		public Image giftImage;

		public Sprite unlockedGiftSprite;
		public Sprite lockedGiftSprite;

		public Button giftButton;

		public Activator notificationActivator;

		private void LateUpdate()
		{
			// update values
			float giftRemainingTime = TimedGiftManager.Instance.GiftRemainingTime;
			// Rounding up shows a fraction such as 0.2 seconds as 01, so the gift unlocks only
			// when no time is left. Negative remaining times also fall into the unlocked branch.
			int countdownValue = Mathf.CeilToInt (giftRemainingTime);

			// update views
			if (countdownValue <= 0) 
			{
				// deactivate countdown
				countdownTextComponent.gameObject.SetActive(false);

				// unlocked gift
				giftImage.sprite = unlockedGiftSprite;
				notificationActivator.SelectedIndex = 1;
				giftButton.interactable = true;
			} 
			else 
			{
                // Duration
				countdownTextComponent.gameObject.SetActive(true);

                // Images
                {
                    // locked gift
                    giftImage.sprite = lockedGiftSprite;
                    notificationActivator.SelectedIndex = 0;
                    giftButton.interactable = false;
                }

                // Texts
                {
                    // Splits the whole seconds into units, e.g. 3725 gives 1 hour, 2 minutes and 5
                    // seconds, shown as 01:02:05.
                    int hours = countdownValue / 3600;
                    int minutes = (countdownValue % 3600) / 60;
                    int seconds = countdownValue % 60;
                    string countdownValueText;

                    // The largest nonzero unit picks both the format and its font size, so 125
                    // seconds shows 02:05 at fontSize_minutes.
                    if (hours > 0)
                    {
                        countdownValueText = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
                        countdownTextComponent.fontSize = fontSize_hours;
                    }
                    else if (minutes > 0)
                    {
                        countdownValueText = string.Format("{0:D2}:{1:D2}", minutes, seconds);
                        countdownTextComponent.fontSize = fontSize_minutes;

                    }
                    else
                    {
                        countdownValueText = string.Format("{0:D2}", seconds);
                        countdownTextComponent.fontSize = fontSize_seconds;
                    }

                    countdownTextComponent.text = countdownValueText;
                }
			}
		}
	}
}
