using UnityEngine;
using UniButton;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/GameSwipe")]
	public class GameSwipe : MonoBehaviour
	{
		public TouchButtonController touchButtonController;


		//////////
		/// Singleton instance
		public static GameSwipe Instance
		{
			get
			{ 
				return instance; 
			}
		}

		private static GameSwipe instance;


		//////////
		/// Direction
		private Vector3 direction = Vector3.zero;

		public Vector3 CurrentDirection
		{
			get
			{ 
				return direction; 
			}
		}


		//////////
		/// Unity Callbacks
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

			// Only the surviving instance reaches this line, so each swipe is handled once.
			touchButtonController.onSwipe += OnSwipe;

			// initial direction
			direction = Vector3.up;
		}

        private void OnDestroy()
        {
            // Destroy Singleton instance
            if(instance == this)
            {
                // Cleared only when this is the registered instance, so a destroyed duplicate does
                // not unset the live one.
                instance = null;
            }

            // Unsuscribe to touch controller events
            if (touchButtonController != null)
            {
                touchButtonController.onSwipe -= OnSwipe;
            }
        }


		//////////
		/// Game Interface
		private void OnSwipe(bool swiping)
		{
			// only register swipes we are ending
			if (swiping == false)
			{
				// The heading changes only on callbacks where swiping is true.
				return;
			}
			
			// intent is given by the biggest delta
			Vector2 delta = touchButtonController.CurrentTouchPosition - touchButtonController.StartTouchPosition;

            // we are aiming toward the orizontal edge
            if(Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
            {
                // The larger axis wins and ties go vertical; delta (30, -50) gives down.
                // Mathf.Sign returns 1 for zero, so a zero delta gives up.
                direction = Vector3.right * Mathf.Sign(delta.x);
            }
            else
            // we are aiming toward the vertical edge
            {
                direction = Vector3.up * Mathf.Sign(delta.y);
            }
		}
	}
}
