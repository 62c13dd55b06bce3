// Stand-in for the Unity 4 engine (UnityEngine): Touch and TouchPhase. Not the real engine.
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}
}
