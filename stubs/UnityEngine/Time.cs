// Stand-in for the Unity 4 engine (UnityEngine): Time (game time advanced by Engine.Frame). Not the real engine.
namespace UnityEngine
{
	public sealed class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		internal const float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }
	}
}
