// Stand-in for the Unity 4 engine (UnityEngine): AudioSource and AudioClip, state only, no sound. Not the real engine.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		[System.NonSerialized] bool playing, paused;

		// A clip here has no length: once played, it plays until paused.
		public bool isPlaying { get { return playing && !paused; } }

		public void Play() { playing = true; paused = false; }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { }	// a one-shot is sound only: the source's own clip and state stay
		public void Pause() { if (playing) paused = true; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }	// sound only, and no sound is played
	}
}
