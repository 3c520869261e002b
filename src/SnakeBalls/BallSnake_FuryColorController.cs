/*
 * Tints the snake's balls with the fury color while fury lasts. Awake hooks FuryManager's static
 * start and stop events and disables the component, so Update only re-applies the color between
 * the two events. Stopping resets every ball's color before disabling again.
 */
using UnityEngine;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/BallSnake_FuryColorController")]
	public class BallSnake_FuryColorController : MonoBehaviour
	{
		public BallSnake snake;

		//////////
		/// Activation
		private bool Activate { set { enabled = value; } }

		private void Awake()
		{
			FuryManager.onFuryStart += OnFuryStart;
			FuryManager.onFuryStop += OnFuryStop;

			Activate = false;
		}

		private void OnDestroy()
		{
			// The events are static and outlive this object, so the handlers must be removed here.
			FuryManager.onFuryStart -= OnFuryStart;
			FuryManager.onFuryStop -= OnFuryStop;
		}
		
		//////////
		/// Update
		private void Update()
		{
			UpdateColor ();
		}


		//////////
		/// Fury Callback
		private void OnFuryStart()
		{
			Activate = true;
			UpdateColor ();
		}

		private void OnFuryStop()
		{
			ResetColor ();
			Activate = false;
		}


		//////////
		/// Color Update
		private void UpdateColor()
		{
			Color furyColor = FuryManager.Instance.furyColor;
			for (int i = 0; i < snake.BallCount; ++i)
			{
				Ball ball = snake.Balls [i];
				ball.OverrideColor (furyColor);
			}
		}

		private void ResetColor()
		{
			foreach (Ball ball in snake.Balls)
			{
				ball.ResetColor ();
			}
		}
	}
}
