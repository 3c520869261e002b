using System.Collections.Generic;
using UnityEngine;

namespace SnakeBalls
{
	[AddComponentMenu("SnakeBalls/BallSnake")]
	public class BallSnake : MonoBehaviour
	{
		//////////
		/// Balls, head first
		private List<Ball> balls = new List<Ball>();

		public List<Ball> Balls
		{
			get
			{
				return balls;
			}
		}

		public int BallCount
		{
			get
			{
				return balls.Count;
			}
		}
	}
}
