/*
 * Makes one scene-wide clone of each assigned particle prefab at start and publishes it through a
 * static field so any script can reach it; each clone sits offscreen under this object, wrapped
 * with lazy lookups of its particle components.
 */
using UnityEngine;

public class SharedParticles : MonoBehaviour {
	
	public GameObject rainbowStars;
	public static SharedParticle RainbowStars;
	
	public GameObject blackStars;
	public static SharedParticle BlackStars;
	
	public GameObject groundFrost;
	public static SharedParticle GroundFrost;
	
	/// <summary>
	/// The static fields stay null until this runs, and each run replaces them.
	/// </summary>
	void Start () {
		RainbowStars = new SharedParticle(rainbowStars, transform);
		BlackStars = new SharedParticle(blackStars, transform);
		GroundFrost = new SharedParticle(groundFrost, transform);
	}
	
	//A particle to be used wherever within the scene
	public class SharedParticle{
		
		GameObject _gameObject;
		public GameObject gameObject{
			get{return _gameObject;}
		}
		
		Transform _transform;
		public Transform transform{
			get{return _transform;}
		}
		
		NcParticleSystem[] _NcParticleSystems;
		public NcParticleSystem [] NcParticleSystems{
			get{
				if(_NcParticleSystems == null){
					// Searched once and cached, including the components on every child.
					_NcParticleSystems = gameObject.GetComponentsInChildren<NcParticleSystem>();
				}
				return _NcParticleSystems;
			}
		}
		public NcParticleSystem NcParticleSystem{
			get{
				// Assumes at least one NcParticleSystem exists under the clone.
				return NcParticleSystems[0];
			}
		}
		
		ParticleEmitter _particleEmitter;
		public ParticleEmitter ParticleEmitter{
			get{
				if(_particleEmitter == null){
					_particleEmitter = _gameObject.GetComponent<ParticleEmitter>();
				}
				return _particleEmitter;
			}
		}
		public SharedParticle(GameObject particleObject, Transform parent){
			// With no prefab assigned, the wrapper is still created but all its fields stay null.
			if(particleObject == null){
				return;
			}
			_gameObject = Instantiate(particleObject, GameObjectPool.OFFSCREEN, Quaternion.identity) as GameObject;
			_transform = _gameObject.transform;
			_transform.parent = parent;
		}
	}
}
