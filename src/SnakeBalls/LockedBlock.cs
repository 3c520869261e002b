using UnityEngine;
using UniSkin;

namespace SnakeBalls
{
	/// <summary>
	/// The block covering a locked skin; killing it unlocks the skin.
	/// </summary>
	[AddComponentMenu("SnakeBalls/LockedBlock")]
	public class LockedBlock : MonoBehaviour
	{
		public SkinSelector skinSelector;

		public SkinLockActivator lockActivator;

		[SerializeField] int skinCost;

		public int SkinCost
		{
			get{ return skinCost; }
		}


		//////////
		/// Kill
		public void KillBlock()
		{
			Debug.Log("LockedBlock : KillBlock : " + string.Join(",", skinSelector.skins));
			lockActivator.Unlocked = true;
		}
	}
}
