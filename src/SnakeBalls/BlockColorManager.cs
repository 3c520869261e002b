using UnityEngine;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/BlockColorManager")]
	public class BlockColorManager : MonoBehaviour
	{
		// colour of the weakest block
		public Color begin = Color.white;

		// colour of the strongest block
		public Color end = Color.white;
	}
}
