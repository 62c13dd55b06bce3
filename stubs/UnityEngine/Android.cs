// Stand-in for the Android ad and rating service bridge (UnityEngine.AndroidJavaClass): prints each static call. Not the real engine.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			string[] parts = new string[args == null ? 0 : args.Length];
			for (int i = 0; i < parts.Length; i++)
				parts[i] = args[i] is string ? "\"" + args[i] + "\"" : Convert.ToString(args[i], CultureInfo.InvariantCulture);
			Engine.Output("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", parts) + ")");
		}
	}
}
