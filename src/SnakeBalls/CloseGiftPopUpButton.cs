/*
 * Closes the linked gift pop-up when this menu button is clicked.
 */
using UnityEngine;
using UniUI;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/CloseGiftPopUpButton")]
	public class CloseGiftPopUpButton : MenuButton
	{
		public GiftPopUp popUp;

        public override void OnClick()
        {
			popUp.Close ();
        }
	}
}
