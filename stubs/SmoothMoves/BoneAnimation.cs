// Stand-in for SmoothMoves (BoneAnimation, UserTriggerEvent, Sprite: clip state on a simple timeline, colours, the trigger delegate): own small code, not the plugin.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class UserTriggerEvent
	{
		public string boneName = "";
		public string tag = "";
	}

	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	// Every clip exists and lasts a second of game time. Clips named in loopingClips wrap; the others play
	// once and then the next queued clip (if any) starts. No prefab here has user triggers, so the
	// registered delegate is kept but never fired.
	public class BoneAnimation : MonoBehaviour
	{
		static readonly string[] loopingClips = { "Idle", "Walk", "Cast", "Stun", "TapFirst", "TapSecond" };
		public Color mMeshColor = Color.white;

		string currentClip;
		float clipTime;
		readonly List<string> queue = new List<string>();
		UserTriggerDelegate triggers;

		public bool AnimationClipExists(string name) { return true; }

		bool Loops(string name) { return System.Array.IndexOf(loopingClips, name) >= 0; }

		public bool IsPlaying(string name) { return currentClip == name; }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			queue.Clear();
			if (currentClip != name) { currentClip = name; clipTime = 0f; }
			return true;
		}
		public void CrossFade(string name) { Play(name); }

		public void PlayQueued(string name) { Queue(name); }
		public void CrossFadeQueued(string name) { Queue(name); }
		void Queue(string name)
		{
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
			clipTime += Time.deltaTime;
			if (clipTime < 1f) return;
			if (queue.Count > 0) { currentClip = queue[0]; queue.RemoveAt(0); clipTime = 0f; }
			else if (Loops(currentClip)) clipTime -= Mathf.Floor(clipTime);
			else { currentClip = null; clipTime = 0f; }
		}
	}

	public class Sprite : MonoBehaviour
	{
		public Color color = Color.white;
		public void SetColor(Color c) { color = c; }
	}
}
