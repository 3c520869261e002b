/*
 * Asks the timed gift manager singleton to open a gift when clicked.
 */
using UnityEngine;
using UniUI;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/OpenTimedGiftButton")]
	public class OpenTimedGiftButton : MenuButton
	{
		public OpenTimedGiftButton ()
		{
		}

        public override void OnClick()
        {
			TimedGiftManager.Instance.OpenTimedGift ();
        }
	}
}
