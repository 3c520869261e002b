using UnityEngine;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/Ball")]
	public class Ball : MonoBehaviour
	{
		public SpriteRenderer spriteRenderer;

		// the ball's own colour
		public Color color = Color.white;


		//////////
		/// Color
		public void OverrideColor(Color overrideColor)
		{
			spriteRenderer.color = overrideColor;
		}

		public void ResetColor()
		{
			spriteRenderer.color = color;
		}
	}
}
