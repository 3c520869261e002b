/*
 * Shows or hides the timed gift button root depending on whether any skin can still be gifted. The
 * check runs once in the first LateUpdate after each enable and again on every gift button click.
 * Each check refreshes the manager's availability before reading it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/TimedGiftButtonActivator")]
	public class TimedGiftButtonActivator : MonoBehaviour
	{
		public GameObject timedGiftButtonRoot;

		public Button giftButton;

		//////////
		/// Activation
		private bool firstUpdateAfterEnable;

		private void OnEnable()
		{
			// Setting this flag defers the availability check to the next LateUpdate.
			firstUpdateAfterEnable = true;
		}


		//////////
		/// Unity callback
		private void Awake()
		{
			giftButton.onClick.AddListener(OnClick);
		}

		private void OnDestroy()
		{
			giftButton.onClick.RemoveListener(OnClick);
		}

		private void LateUpdate()
		{
			if (firstUpdateAfterEnable) 
			{
				firstUpdateAfterEnable = false;
				UpdateActivation ();		
			}
		}

		//////////
		/// Callbacks
		private void OnClick()
		{
			UpdateActivation ();
		}


		//////////
		/// Updates
		private void UpdateActivation()
		{
			// update skin availabilty every time we look from the gift button
			TimedGiftManager.Instance.UpdateSkinsAvailability ();
			timedGiftButtonRoot.SetActive (TimedGiftManager.Instance.SkinAvailable);
		}
	}
}
