/*
 * Hands out locked skins as gifts on a growing timer and keeps the gift count and last opening
 * time in PlayerPrefs. Buttons read GiftRemainingTime and SkinAvailable. Opening a gift stamps the
 * current time, bumps the count, picks a random block gathered by UpdateSkinsAvailability and
 * passes its skin selector to the pop-up. UpdateSkinsAvailability must therefore run before
 * OpenTimedGift, since only it fills that list. On pause, if skins remain and notifications are
 * enabled, a push notification is scheduled for when the next gift is ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniSkin;
using UniPushNotification;
using GameFramework.SimpleGame.Skin;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/TimedGiftManager")]
	public class TimedGiftManager : MonoBehaviour
	{
		////////
		/// Debug
		public bool debug_timings;
		public bool debug_notifications;
		public bool debug_endOfSkins;


		/////////
		/// Configuration
		public SkinSelectorsSpawner skinSelectorsSpawner;

		public GiftPopUp giftPopUp;

        public bool useNotification;

        //////////
        /// Availability
		private bool skinAvailable;

		public bool SkinAvailable
		{
			get{ return skinAvailable; }
		}

		//////////
		/// Timing
		public List<float> progressiveTimeBetweenGift_InSeconds = new List<float>();
		public List<float> debug_progressiveTimeBetweenGift_InSeconds = new List<float>();

		public float GiftRemainingTime
        {
            get
            {
                // Gives the seconds left before the next gift. The value goes negative once the
                // wait has passed, e.g. a 300 s wait opened 320 s ago gives -20.
                return TimeToNextGift - (float)(DateTime.Now - LastOpenGiftTime).TotalSeconds;
            }
        }

		private float TimeToNextGift
		{
			get
			{
				List<float> listInSeconds;
                if (debug_timings)
				{
					listInSeconds = debug_progressiveTimeBetweenGift_InSeconds;
				}
				else
				{
					listInSeconds = progressiveTimeBetweenGift_InSeconds;
				}
				// Clamping reuses the last interval once the gift count runs past the list, e.g.
				// intervals 60, 300 and 3600 with a count of 5 pick index 2, so 3600 seconds.
				return listInSeconds[Mathf.Clamp(GiftCount, 0, listInSeconds.Count - 1)];
			}
		}


		//////////
		/// Save Keys
		static string giftCount_saveKey = "TimedGiftManager_GiftCount";
		static string lastOpenGiftTime_saveKey = "TimedGiftManager_LastOpenGiftTime";


		private int GiftCount
		{
			get
			{	
				return PlayerPrefs.GetInt(giftCount_saveKey, 0);
			}

			set
			{
				PlayerPrefs.SetInt(giftCount_saveKey, value);
			}
		}

		private DateTime LastOpenGiftTime
		{
			get
			{	
				// The time is stored as the DateTime binary form from ToBinary, written as a
				// decimal string.
				return DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(lastOpenGiftTime_saveKey, String.Empty)));
			}

			set
			{
				PlayerPrefs.SetString(lastOpenGiftTime_saveKey, value.ToBinary().ToString());
			}
		}


		//////////
		/// Gift
        public void OpenTimedGift()
        {
			LastOpenGiftTime = DateTime.Now;
			// The raised count selects the next interval through TimeToNextGift.
			GiftCount++;

			// get a random block
			int index = UnityEngine.Random.Range(0, lockedBlocks.Count);
			LockedBlock newBlock = lockedBlocks[index];

			// open gifting pop up
			giftPopUp.Open (newBlock.skinSelector);

			// when we've got a present, kill all notifications
            ResetAppBadgeIcon ();
        }

		List<LockedBlock> lockedBlocks = new List<LockedBlock>();

		public void UpdateSkinsAvailability()
		{
			GetLockedBlocks ();
            // Availability means at least one skin is still locked and has a positive cost.
            skinAvailable = lockedBlocks.Count > 0;
		}


		//////////
		/// Singleton
		public static TimedGiftManager Instance
		{
			get
			{ 
				return instance; 
			}
		}

		static TimedGiftManager instance;


        //////////
        /// Unity callbacks
        private void Awake()
		{
			// Instance
			if (instance == null) 
			{
				//if not, set instance to this
				instance = this;
			}
			//If instance already exists and it's not this:
			else
			{
				//Destroy this gameObject. Enforces the singleton
                Debug.LogWarning("A singleton can only be instantiated once!");
				Destroy(gameObject);

				// make sure not to finish object creation !
				return;
			}
		}

		private void OnDestroy()
		{
			// Destroy Singleton instance
			if(instance == this)
			{
				instance = null;
			}
		}

        private void Start()
        {
            //////////
            /// Debug
            if (debug_endOfSkins)
            {
                Debug.Log("TimedGiftManager : debug_endOfSkins");
                // In debug, marks every skin selector from index 3 onward as unlocked.
                for (int i = 3; i < skinSelectorsSpawner.SkinSelectors.Count; ++i)
                {
                    SkinSelector skinSelector = skinSelectorsSpawner.SkinSelectors[i];
                    LockedBlock lockedBlock = skinSelector.GetComponent<LockedBlock_Reference>().lockedBlock;
                    lockedBlock.lockActivator.Unlocked = true;
                }
            }

			// initial gift opening time
            if (PlayerPrefs.GetString(lastOpenGiftTime_saveKey, String.Empty) == String.Empty)
            {
				LastOpenGiftTime = DateTime.Now;
            }


            ////////
            /// Notifications
            {
				if (useNotification) 
				{
					RegisterForNotifications ();
                }
            }
        }

		private void OnApplicationPause(bool paused)
		{
            // update availability of skins to determine the need of notifications
			UpdateSkinsAvailability ();

			// With nothing left to gift, any pending notifications are cleared.
			if (SkinAvailable == false) 
			{
				ResetAppBadgeIcon();
			} 
			else 
			{                
				// A notification is only scheduled when going into pause; resuming just refreshes
				// availability.
				if (paused && useNotification) 
				{
					ScheduleNotification ();
				}
            }
		}


		//////////
		/// Routines
		private void GetLockedBlocks()
        {
			lockedBlocks.Clear ();

			// find the lock block of each skin selector
			foreach (var skinSelector in skinSelectorsSpawner.SkinSelectors) 
			{
                // filter wrong blocks
                LockedBlock block = skinSelector.GetComponent<LockedBlock_Reference>().lockedBlock;
                // Skips skins that are already unlocked and those without a positive cost.
                if (block.lockActivator.Unlocked || block.SkinCost <= 0)
                {
                    continue;
                }

				lockedBlocks.Add (block);
			}
        }


		//////////
		/// Notification
		public int pushNotificationHourOfTheDay = 15;
		public string pushNotificationMessage = "You've got a present! Come back and open it!";

		private void RegisterForNotifications()
		{
			PushNotification.Register ();
		}

		private void ScheduleNotification()
		{
			// replaces any earlier notification
			ResetAppBadgeIcon ();

			// the gift is ready at fireDate; outside debug, wait for the first notification hour from then
			DateTime fireDate = DateTime.Now.AddSeconds (GiftRemainingTime);
			if (!debug_notifications)
			{
				DateTime hourOfTheDay = fireDate.Date.AddHours (pushNotificationHourOfTheDay);
				// With hour 15, a gift ready at 16:30 fires at 15:00 the next day, while one ready
				// at 09:00 fires at 15:00 the same day. A gift ready exactly at 15:00 stays on
				// that day.
				fireDate = hourOfTheDay < fireDate ? hourOfTheDay.AddDays (1) : hourOfTheDay;
			}

			PushNotification.Schedule (fireDate, pushNotificationMessage);
		}

        private void ResetAppBadgeIcon()
        {
            PushNotification.ClearAllNotifications();
        }
	}
}
