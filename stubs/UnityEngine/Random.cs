// Stand-in for the Unity 4 engine (UnityEngine): Random, seeded from UNITY_RANDOM_SEED when set. Not the real engine.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = MakeRng();

		static System.Random MakeRng()
		{
			int s;
			string env = Environment.GetEnvironmentVariable("UNITY_RANDOM_SEED");
			return env != null && int.TryParse(env.Trim(), out s) ? new System.Random(s) : new System.Random();
		}

		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		/// <summary>
		/// Gives min whenever min is not below max; Unity draws between the two when min exceeds
		/// max.
		/// </summary>
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }

		public static Vector2 insideUnitCircle
		{
			get { float a = Range(0f, 2f * Mathf.PI), r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); }
		}
	}
}
