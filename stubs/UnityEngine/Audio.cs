// Stand-in for the Unity 4 engine (UnityEngine): AudioSource and AudioClip, state only, no sound. Not the real engine.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length = 0f) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		[System.NonSerialized] bool playing, paused;
		[System.NonSerialized] float playStart;

		public bool isPlaying
		{
			get
			{
				if (!playing || paused) return false;
				if (!loop && clip != null && clip.length > 0f && Time.time >= playStart + clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f)) playing = false;
				return playing;
			}
		}

		public void Play() { playing = true; paused = false; playStart = Time.time; }
		public void PlayDelayed(float delay) { playing = true; paused = false; playStart = Time.time + delay; }
		public void PlayOneShot(AudioClip clip) { }	// a one-shot is sound only: the source's own clip and state stay
		public void Pause() { if (playing) paused = true; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }	// sound only, and no sound is played
	}
}
