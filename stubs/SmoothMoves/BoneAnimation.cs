// Stand-in for SmoothMoves (BoneAnimation, UserTriggerEvent, Sprite: clip state on a simple timeline, colours, user triggers): own small code, not the plugin.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class UserTriggerEvent
	{
		public string animationName = "";
		public string boneName = "";
		public string tag = "";
		public float normalizedTime;	// where in its clip the trigger sits, 0..1
	}

	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	// Each clip lasts clipLength seconds of game time. Clips named in loopingClips wrap; the others play once
	// and then the next queued clip (if any) starts. With no clipNames given, every clip exists.
	public class BoneAnimation : MonoBehaviour
	{
		public string[] clipNames = new string[0];
		public string[] loopingClips = { "Idle", "Walk", "Cast", "Stun", "TapFirst", "TapSecond" };
		public float clipLength = 1f;
		public List<UserTriggerEvent> userTriggers = new List<UserTriggerEvent>();
		public Color mMeshColor = Color.white;

		public string currentClip;
		public float clipTime;
		public float speed = 1f;
		readonly List<string> queue = new List<string>();
		UserTriggerDelegate triggers;

		public bool AnimationClipExists(string name)
		{
			if (clipNames == null || clipNames.Length == 0) return true;
			return System.Array.IndexOf(clipNames, name) >= 0;
		}

		bool Loops(string name) { return System.Array.IndexOf(loopingClips, name) >= 0; }

		public bool IsPlaying(string name) { return currentClip == name; }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			if (!AnimationClipExists(name)) return false;
			queue.Clear();
			if (currentClip != name) { currentClip = name; clipTime = 0f; }
			return true;
		}
		public void CrossFade(string name) { Play(name); }

		public void PlayQueued(string name) { Queue(name); }
		public void CrossFadeQueued(string name) { Queue(name); }
		void Queue(string name)
		{
			if (!AnimationClipExists(name)) return;
			if (currentClip == null) { Play(name); return; }
			if (queue.Count == 0 || queue[queue.Count - 1] != name) queue.Add(name);
		}

		public void Stop() { currentClip = null; clipTime = 0f; queue.Clear(); }

		public void SetMeshColor(Color color) { mMeshColor = color; }
		[System.NonSerialized] public Dictionary<string, Color> boneColors = new Dictionary<string, Color>();
		[System.NonSerialized] public Dictionary<string, string> swappedTextures = new Dictionary<string, string>();
		public void SetBoneColor(string boneName, Color color, float blendWeight) { boneColors[boneName] = color; }
		public void SwapTexture(string fromAtlas, string fromTexture, string toAtlas, string toTexture) { swappedTextures[fromAtlas + "/" + fromTexture] = toAtlas + "/" + toTexture; }

		public void RegisterUserTriggerDelegate(UserTriggerDelegate d) { triggers -= d; triggers += d; }

		void Update()
		{
			if (currentClip == null) return;
			float len = Mathf.Max(clipLength, 0.0001f);
			float before = clipTime / len;
			clipTime += Time.deltaTime * speed;
			float after = clipTime / len;
			string clip = currentClip;
			foreach (UserTriggerEvent e in userTriggers.ToArray())
				if (e.animationName == clip && triggers != null)
					for (float t = Mathf.Floor(before) + e.normalizedTime; t < after; t += 1f)
						if (t >= before) triggers(e);
			if (after < 1f || currentClip != clip) return;
			if (queue.Count > 0) { currentClip = queue[0]; queue.RemoveAt(0); clipTime = 0f; }
			else if (Loops(clip)) clipTime -= Mathf.Floor(after) * len;
			else { currentClip = null; clipTime = 0f; }
		}
	}

	public class Sprite : MonoBehaviour
	{
		public Color color = Color.white;
		public void SetColor(Color c) { color = c; }
	}
}
