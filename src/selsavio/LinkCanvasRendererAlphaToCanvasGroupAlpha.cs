using UnityEngine;

namespace selsavio {
	/// <summary>
	/// Cross canvas group alpha to a Canvas Renderer alpha 
	/// </summary>
	[AddComponentMenu("GK/UI/LinkCanvasRendererAlphaToCanvasGroupAlpha")]
	public class LinkCanvasRendererAlphaToCanvasGroupAlpha : MonoBehaviour {
		public CanvasRenderer canvasFrom;
		public CanvasGroup canvasGroupTo;

		public float scale = 1f;

		/// <summary>
		/// LateUpdate reads the source alpha after this frame's Update calls have changed it.
		/// </summary>
		private void LateUpdate()
		{
			UpdateLink();
		}

		private void UpdateLink()
		{
			canvasGroupTo.alpha = canvasFrom.GetAlpha() * scale;
		}
	}
}
