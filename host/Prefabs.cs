// The host's prefab registry: each Prefabs*.cs file adds a Register_<area> method that registers the
// prefabs of its area under the paths the scripts load (Resources paths, or Scene/... for prefabs that
// only the scene's fields point at). Prefabs are built on first load.
using System.Reflection;

public static partial class Prefabs
{
	public static void RegisterAll()
	{
		foreach (MethodInfo method in typeof(Prefabs).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
			if (method.Name.StartsWith("Register_"))
				method.Invoke(null, null);
	}
}
