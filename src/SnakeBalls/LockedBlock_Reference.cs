using UnityEngine;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/LockedBlock_Reference")]
	public class LockedBlock_Reference : MonoBehaviour
	{
		public LockedBlock lockedBlock;
	}
}
