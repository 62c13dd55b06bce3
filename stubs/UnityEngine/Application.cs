// Stand-in for the Unity 4 engine (UnityEngine): Application (levels, Quit, OpenURL), Resources (registered prefabs, TextAssets from Resources/) and TextAsset. Not the real engine.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		public static void LoadLevel(int index) { Engine.RequestLoad(index, false); }
		public static void LoadLevelAdditive(int index) { Engine.RequestLoad(index, true); }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static int levelCount { get { return Engine.SceneCount; } }
		public static bool isLoadingLevel { get { return Engine.pendingLoads.Count > 0 || Engine.sceneDepth > 0; } }
		public static bool isEditor { get { return false; } }
		public static void Quit() { Engine.QuitRequested = true; }
		/// <summary>
		/// Prints the URL rather than opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Engine.Output("OpenURL: " + url); }
	}

	public class TextAsset : Object
	{
		byte[] data;
		public TextAsset(string name, byte[] data) { objName = name; this.data = data; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public override string ToString() { return text; }
	}

	public sealed class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject go = Engine.LoadPrefab(path);
				if (go != null) return go;
			}
			// Only prefabs and .json, .txt or .bytes files load here; other asset types give null,
			// unlike Unity.
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
			foreach (string ext in new[] { ".json", ".txt", ".bytes" })
				if (File.Exists(baseName + ext)) return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(baseName + ext));
			return null;
		}
	}
}
