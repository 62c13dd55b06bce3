// The start: does the Unity player's part. Registers the prefabs and scenes, loads scene 0, then runs
// frames of 1/30 s of game time and reads the typed commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each frame advances game time by this fixed step, so "wait" turns its seconds into a whole
	/// number of frames with it.
	/// </summary>
	const float FrameTime = 1f / 30f;

	public static void Main()
	{
		// Every number that is formatted or parsed without an explicit culture, on this thread and
		// on new ones, uses the invariant format with a dot as decimal separator.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Registration comes before the first level load, because the scene builders look prefabs
		// up by the paths registered here.
		Prefabs.RegisterAll();
		Scenes.RegisterAll();
		Engine.LoadLevel(0);
		// One frame runs before the first command, so scene 0's scripts have started before any
		// input arrives.
		Frame();
		string line;
		// The loop ends at end of input or once the game has asked to quit, whichever comes first.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with '#' are skipped, so a command script can hold
			// comments.
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			// Each command is echoed, so the output shows which lines belong to which command.
			Console.WriteLine("> " + line);
			// Splits into at most two parts, the command word and the rest, e.g. "tap 320 480"
			// becomes ["tap", "320 480"]; a trimmed line that is not empty always yields at least
			// the word.
			Run(line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries));
		}
		Console.WriteLine(Engine.QuitRequested ? "[host] quit" : "[host] end of input");
	}

	/// <summary>
	/// Every frame goes through here, so no frame runs once the game has requested quit.
	/// </summary>
	static void Frame()
	{
		if (!Engine.QuitRequested)
			Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Parses the first count space-separated numbers of the argument, e.g. "wait 1.5" with count 1
	/// gives {1.5}; extra numbers are ignored, while too few throw IndexOutOfRangeException and a
	/// non-number throws FormatException, both caught in Run.
	/// </summary>
	static float[] Numbers(string[] cmd, int count)
	{
		string[] parts = cmd.Length > 1 ? cmd[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
		float[] values = new float[count];
		for (int i = 0; i < count; i++)
			values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
		return values;
	}

	static void Run(string[] cmd)
	{
		try
		{
			switch (cmd[0])
			{
				case "wait":
					// Seconds are rounded to whole frames, e.g. 0.1 s gives 3 frames and 1 s gives
					// 30; a zero or negative time runs no frame.
					int frames = (int)Math.Round(Numbers(cmd, 1)[0] / FrameTime);
					for (int i = 0; i < frames && !Engine.QuitRequested; i++)
						Frame();
					break;
				// "tap" presses, runs a frame, then falls into "up" to release and run a second
				// frame; "down" leaves the press held until an "up".
				case "tap":
				case "down":
					float[] d = Numbers(cmd, 2);
					Input.HostDown(d[0], d[1]);
					Frame();
					if (cmd[0] == "tap")
						goto case "up";
					break;
				case "move":
					float[] m = Numbers(cmd, 2);
					Input.HostMove(m[0], m[1]);
					Frame();
					break;
				case "up":
					Input.HostUp();
					Frame();
					break;
				case "click":
					// The whole rest of the line is the name, so a name that contains spaces still
					// works.
					Click(cmd.Length > 1 ? cmd[1] : "");
					break;
				case "key":
					// Key names match case-insensitively; an unknown name makes Enum.Parse throw
					// ArgumentException and a missing one throws IndexOutOfRangeException, and Run
					// reports both.
					Input.HostKey((KeyCode)Enum.Parse(typeof(KeyCode), cmd[1], true));
					Frame();
					break;
				case "screen":
					Screen_();
					break;
				default:
					Console.WriteLine("[host] unknown command: " + cmd[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Only these malformed-argument exceptions are reported and skipped; any other
			// exception from the game propagates out of Run.
			Console.WriteLine("[host] bad command: " + string.Join(" ", cmd));
		}
	}

	/// <summary>
	/// Only the direct parent's name is prefixed, e.g. "Slot2/Label"; Click accepts this form as
	/// well as the bare name.
	/// </summary>
	static string PathOf(GameObject go)
	{
		Transform parent = go.transform.parent;
		return parent == null ? go.name : parent.gameObject.name + "/" + go.name;
	}

	/// <summary>
	/// The object itself or its nearest ancestor tagged UICamera picks the camera; anything else
	/// counts as seen by the main camera.
	/// </summary>
	static Camera CameraOf(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.gameObject.tag == "UICamera")
				return t.GetComponent<Camera>();
		return Camera.main;
	}

	// Inside the 640x960 view of the camera it is drawn by, and not shrunk to nothing.
	static bool OnScreen(GameObject go)
	{
		// A zero x or y scale on the object or on any ancestor counts as not on screen.
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0)
				return false;
		Camera camera = CameraOf(go);
		// Without a camera the object is treated as on screen.
		if (camera == null)
			return true;
		Vector3 point = camera.WorldToScreenPoint(go.transform.position);
		// One pixel of slack on each side keeps objects lying exactly on the screen edge counted
		// as visible; depth is ignored.
		return point.x >= -1 && point.x <= Screen.width + 1 && point.y >= -1 && point.y <= Screen.height + 1;
	}

	static bool IsButton(GameObject go)
	{
		// A button must be active, on screen and, when it has a collider, have that collider
		// enabled.
		if (!go.activeInHierarchy || !OnScreen(go) || (go.collider != null && !go.collider.enabled))
			return false;
		foreach (Component c in go.GetComponents<Component>())
		{
			// Disabled behaviours are skipped, so an object whose only click script is turned off
			// is not a button.
			if (c is Behaviour && !((Behaviour)c).enabled)
				continue;
			Type type = c.GetType();
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			// A component with an OnClick or OnPress method, public or private, makes the object
			// clickable.
			if (type.GetMethod("OnClick", flags) != null || type.GetMethod("OnPress", flags) != null)
				return true;
		}
		return false;
	}

	static void Click(string name)
	{
		// NAME#N: the N-th (1-based) of the buttons of that name.
		int hash = name.LastIndexOf('#'), nth = 0;
		// hash > 0 keeps a name that starts with '#' whole; when the suffix is not a number the
		// full string stays the name and nth is 0, e.g. "Slot#2" gives "Slot" and 2.
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth))
			name = name.Substring(0, hash);
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject go in Engine.LiveObjects())
			if ((go.name == name || PathOf(go) == name) && IsButton(go))
				found.Add(go);
		// When no live button matches, the name is offered through GUI.HostClicked for one frame;
		// if it is still set afterwards nothing took the click, and the field is cleared either
		// way.
		if (found.Count == 0)
		{
			GUI.HostClicked = name;
			Frame();
			if (GUI.HostClicked != null)
				Console.WriteLine("[host] no button: " + name);
			GUI.HostClicked = null;
			return;
		}
		// An index beyond the number of matches is reported without clicking anything.
		if (nth > found.Count)
		{
			Console.WriteLine("[host] no button: " + name + "#" + nth);
			return;
		}
		// With several matches and no index, the first in LiveObjects order is clicked after a
		// warning.
		if (found.Count > 1 && nth < 1)
			Console.WriteLine("[host] " + found.Count + " buttons named " + name + "; clicking the first");
		// An index of 0 or below maps to the first match; "#2" maps to found[1].
		UICamera.HostClick(found[Math.Max(nth, 1) - 1]);
		Frame();
	}

	/// <summary>
	/// For each active object on screen, prints its visible label or text-mesh text, slider value,
	/// button status and enemy position, so one object can print several lines; line breaks in text
	/// become " | " so each entry stays on one line.
	/// </summary>
	static void Screen_()
	{
		Console.WriteLine("[screen]");
		// Sound lines are printed only when an AudioController instance is present.
		if (AudioController.Instance != null)
		{
			Console.WriteLine("  sound effects: " + (AudioController.Instance.MuteEffects ? "off" : "on"));
			Console.WriteLine("  music: " + (MusicManager.instance.audio.isPlaying ? "playing" : "paused"));
		}
		foreach (GameObject go in Engine.LiveObjects())
		{
			if (!go.activeInHierarchy || !OnScreen(go))
				continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
				Console.WriteLine("  label " + PathOf(go) + ": " + label.text.Replace("\n", " | "));
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.shownText) && (mesh.renderer == null || mesh.renderer.enabled))
				Console.WriteLine("  text " + PathOf(go) + ": " + mesh.shownText.Replace("\n", " | "));
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
				Console.WriteLine("  slider " + PathOf(go) + ": " + slider.sliderValue.ToString("0.00"));
			if (IsButton(go))
				Console.WriteLine("  button " + PathOf(go));
			if (go.tag == "Enemy")
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  enemy {0} at {1:0},{2:0}", go.name, go.transform.position.x, go.transform.position.y));
		}
	}
}
