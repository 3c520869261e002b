using UnityEngine;
using UniActivation;
using UniSkin;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/GiftPopUp")]
	public class GiftPopUp : MonoBehaviour
	{
		public Activator activator;

		public SkinSelector skinSelector;

		public LockedBlock lockedBlock;


		//////////
		/// Opening
		private bool awaken;
		private bool open;

		public bool IsOpen
		{
			get{ return open; }
		}

		public void Close()
		{
			_Open (false);
		}

		public void Open(SkinSelector skinSelector)
		{
			// Repeat calls while shown are ignored, so the displayed skin is not replaced.
			if (open) 
			{
				return;
			}

			// copy current skins data
			skinSelector.CopySkinsTo (this.skinSelector);

			lockedBlock.KillBlock ();

			// show gift popup
			_Open (true);
		}


		//////////
		/// Unity Callback
		private void Awake()
		{
			if (awaken) 
			{
				return;
			}
			awaken = true;

			// Starts hidden.
			Close ();
		}

		private void OnDisable()
		{
			Close ();
		}


		//////////
		/// Internal Routines
		public void _Open(bool open)
		{
			// we want to unsure, correctness of Close at awake, it it is never reached due to activation
			awaken = true;

			this.open = open;
			// Activator index 1 shows the pop-up, 0 hides it.
			activator.SelectedIndex = open ? 1 : 0;
		}
	}
}
