// Stand-in for the Unity 4 engine (UnityEngine): ParticleSystem and the legacy ParticleEmitter, state only, no particles drawn. Not the real engine.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[System.NonSerialized] public bool isPlaying;
		[System.NonSerialized] public int particleCount;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { particleCount = 0; }
	}

	public class ParticleEmitter : Component
	{
		[System.NonSerialized] public int particleCount;

		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity) { particleCount++; }
		public void ClearParticles() { particleCount = 0; }
	}
}
