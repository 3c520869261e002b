using System;
using UnityEngine;

namespace SnakeBalls
{
	/// <summary>
	/// Singleton fury state: the first instance survives, and fury start and stop are raised to
	/// every listener.
	/// </summary>
	[AddComponentMenu("SnakeBalls/FuryManager")]
	public class FuryManager : MonoBehaviour
	{
		public static Action onFuryStart, onFuryStop;

		public Color furyColor = Color.white;

		//FIELDS
		private static FuryManager instance;
		//PROPERTIES
		public static FuryManager Instance { get { return instance; } }

		//PUBLIC METHODS
		public void StartFury()
		{
			if (onFuryStart != null) onFuryStart();
		}

		public void StopFury()
		{
			if (onFuryStop != null) onFuryStop();
		}

		//MONOBEHAVIOUR
		void Awake()
		{
			if (instance == null) instance = this;
			else
			{
				Debug.LogWarning("A singleton can only be instantiated once!");
				Destroy(gameObject);
				return;
			}
		}

		void OnDestroy()
		{
			if (instance == this) instance = null;
		}
	}
}
