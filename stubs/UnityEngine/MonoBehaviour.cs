// Stand-in for the Unity 4 engine (UnityEngine): MonoBehaviour (Invoke, coroutines, print) and the yield instructions. Not the real engine.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Unity's WaitForSeconds derives from YieldInstruction, but this stub's is a plain sealed
	/// class that holds only the seconds.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		internal object waitFor;
		internal float resumeAt;
		internal int lastStep = -1;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started, deferred;

		public static void print(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Engine.CallMethod(this, methodName, value, out bool found);
			if (!found) { Engine.Error("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return r is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
		}
		/// <summary>
		/// Unity also offers StopAllCoroutines, which this stub lacks.
		/// </summary>
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
	}
}
