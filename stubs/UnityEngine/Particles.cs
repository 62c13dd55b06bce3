// Stand-in for the Unity 4 engine (UnityEngine): ParticleSystem and the legacy ParticleEmitter, state only, no particles drawn. Not the real engine.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		public bool loop = true;
		public bool enableEmission = true;
		public float duration = 5f;
		public float emissionRate = 10f;
		public float startDelay;
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float startSize = 1f;
		public float startRotation;
		public float playbackSpeed = 1f;
		public float gravityModifier;
		public Color startColor = Color.white;
		public float time;
		[System.NonSerialized] int count;
		bool? playing;
		[System.NonSerialized] bool paused;

		public bool isPlaying { get { return (playing ?? playOnAwake) && !paused; } }
		public bool isPaused { get { return paused; } }
		public bool isStopped { get { return !(playing ?? playOnAwake) && !paused; } }
		public int particleCount { get { return count; } }

		ParticleSystem[] Targets(bool withChildren) { return withChildren && gameObject != null ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.playing = true; p.paused = false; } }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.playing = false; p.paused = false; } }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) if (p.isPlaying) p.paused = true; }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.count = 0; p.time = 0f; } }
		public void Emit(int n) { count += n; }
		public bool IsAlive() { return isPlaying || count > 0; }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
		public bool emit = true;
		public float minSize = 0.1f, maxSize = 0.1f;
		public float minEnergy = 3f, maxEnergy = 3f;
		public float minEmission = 50f, maxEmission = 50f;
		public float emitterVelocityScale = 0.05f;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public bool useWorldSpace = true;
		public bool rndRotation;
		public float angularVelocity, rndAngularVelocity;
		[System.NonSerialized] int count;

		public int particleCount { get { return count; } }
		public void Emit() { count += Mathf.RoundToInt(Random.Range(minEmission, maxEmission)); }
		public void Emit(int n) { count += n; }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { count++; }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity) { count++; }
		public void ClearParticles() { count = 0; }
	}
}
