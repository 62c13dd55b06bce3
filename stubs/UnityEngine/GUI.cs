// Stand-in for the Unity 4 engine (UnityEngine): GUI (immediate-mode buttons clicked by the host). Not the real engine.
namespace UnityEngine
{
	public static class GUI
	{
		public static string HostClicked;
		public static Color color = Color.white;
		public static bool enabled = true;

		public static bool Button(Rect position, string text)
		{
			if (text == null || HostClicked != text) return false;
			HostClicked = null;
			return true;
		}
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
	}
}
