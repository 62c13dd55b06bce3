// Stand-in for the Unity 4 engine (UnityEngine): GUI (immediate-mode buttons clicked by the host). Not the real engine.
namespace UnityEngine
{
	public static class GUI
	{
		public static string HostClicked;

		public static bool Button(Rect position, string text)
		{
			if (text == null || HostClicked != text) return false;
			HostClicked = null;
			return true;
		}
	}
}
