// Stand-in for the Unity 4 engine (UnityEngine): Debug, logging through Engine.Output. Not the real engine.
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { Engine.Output(Text(message)); }
		public static void LogWarning(object message) { Engine.Output("Warning: " + Text(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
	}
}
