// Stand-in for the Unity 4 engine (UnityEngine): Screen, a 640x960 portrait screen. Not the real engine.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}
}
