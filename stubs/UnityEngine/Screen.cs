// Stand-in for the Unity 4 engine (UnityEngine): Screen, a 640x960 portrait screen. Not the real engine.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
		public static float dpi = 0f;
		public static int sleepTimeout = -2;
	}
}
