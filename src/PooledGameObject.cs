/*
 * Base class for pooled objects. After creation it collects its particle components. Each reuse
 * plays them, and each cleanup rewinds burst effects. Returning the object clears live particles
 * before handing it back to its pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class PooledGameObject : MonoBehaviour {
	
	public GameObjectPool myPool;
	public GameObject myKey;
	
	List<ParticleEmitter> particleEmitters = new List<ParticleEmitter>();
	List<ParticleSystem> particleSystems = new List<ParticleSystem>();
	List<NcParticleSystem> ncParticleSystems = new List<NcParticleSystem>();
	
	/// <summary>
	/// Must run once after instantiation, because until then the lists are empty and Renew and
	/// ReturnToPool touch no particles.
	/// </summary>
	public void NewlyInstantiated()
	{
		if(particleEmitter != null)
			particleEmitters.Add(particleEmitter);
		
		foreach(ParticleEmitter emit in GetComponentsInChildren<ParticleEmitter>())
		{
			particleEmitters.Add(emit);
		}
		
		if(particleSystem != null)
			particleSystems.Add(particleSystem);
		
		foreach(ParticleSystem sys in GetComponentsInChildren<ParticleSystem>())
		{
			particleSystems.Add(sys);
		}
		
		NcParticleSystem ncParticleSystem = GetComponent<NcParticleSystem>();
		if(ncParticleSystem != null)
			ncParticleSystems.Add(ncParticleSystem);
		
		foreach(NcParticleSystem sys in GetComponentsInChildren<NcParticleSystem>())
		{
			ncParticleSystems.Add(sys);
		}
	}
	
	public virtual void Renew()
	{
		playParticles();
		
	}

	public virtual void Cleanup()
	{
		foreach(NcParticleSystem sys in ncParticleSystems)
		{
			// Zeroing the start time and the created count lets a burst effect fire again the next
			// time the object is used.
			if(sys.m_bBurst)
			{
				sys.m_fDurationStartTime = 0f;
				sys.m_nCreateCount = 0;
			}
		}
	}
	
	public virtual void ReturnToPool()
	{
		stopParticles();
		// The key tells the pool where the object goes back; without both a key and a pool, the
		// object is destroyed instead.
		if(myKey != null && myPool != null)
		{
			myPool.returnToPool(myKey, this);
		}
		else
		{
			Debug.Log("I CANNOT BE RETURNED TO POOL; DESTROYING SELF!");
			Destroy(gameObject);
		}
	}
	
	protected void playParticles()
	{
		foreach(ParticleSystem sys in particleSystems)
		{
			sys.Play();
		}
	}
	protected void stopParticles()
	{
		foreach(ParticleSystem sys in particleSystems)
		{
			sys.Clear();
		}
		foreach(ParticleEmitter emit in particleEmitters)
		{
			emit.ClearParticles();
		}
	}
}
