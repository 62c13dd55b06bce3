// Stand-in for the Unity 4 engine (UnityEngine): Input (mouse, one touch, keys) fed by the host between frames. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// BeginFrame, run by each Engine.Frame, applies queued host moves plus at most one press or
	/// release, so a down and an up land in separate frames. Unlike Unity, GetKey is true only in
	/// the frame after HostKey, just like GetKeyDown.
	/// </summary>
	public sealed class Input
	{
		enum Kind { Down, Move, Up }
		struct HostEvent { public Kind kind; public float x, y; }
		static readonly List<HostEvent> queue = new List<HostEvent>();
		static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool pressed, downNow, upNow;
		static Vector2 pos, lastPos;

		// host side: seen by the next Engine.Frame
		public static void HostDown(float x, float y) { queue.Add(new HostEvent { kind = Kind.Down, x = x, y = y }); }
		public static void HostMove(float x, float y) { queue.Add(new HostEvent { kind = Kind.Move, x = x, y = y }); }
		public static void HostUp() { queue.Add(new HostEvent { kind = Kind.Up }); }
		public static void HostKey(KeyCode key) { queuedKeys.Add(key); }

		internal static void BeginFrame()
		{
			downNow = upNow = false;
			lastPos = pos;
			bool transition = false;
			while (queue.Count > 0)
			{
				HostEvent e = queue[0];
				if (e.kind != Kind.Move)
				{
					if (transition) break;
					transition = true;
				}
				queue.RemoveAt(0);
				if (e.kind == Kind.Down) { pressed = true; downNow = true; pos = lastPos = new Vector2(e.x, e.y); }
				else if (e.kind == Kind.Move) pos = new Vector2(e.x, e.y);
				else if (pressed) { pressed = false; upNow = true; }
			}
			keys.Clear();
			foreach (KeyCode k in queuedKeys) keys.Add(k);
			queuedKeys.Clear();
		}

		public static Vector3 mousePosition { get { return new Vector3(pos.x, pos.y, 0f); } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && downNow; }
		public static bool GetMouseButton(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && upNow; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static int touchCount { get { return pressed || upNow ? 1 : 0; } }
		public static Touch[] touches
		{
			get
			{
				if (touchCount == 0) return new Touch[0];
				TouchPhase ph = downNow ? TouchPhase.Began : upNow ? TouchPhase.Ended : pos != lastPos ? TouchPhase.Moved : TouchPhase.Stationary;
				return new[] { new Touch { position = pos, phase = ph } };
			}
		}
	}
}
