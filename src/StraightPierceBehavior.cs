/*
 * Pooled projectile that flies in a fixed direction toward landingPosition and passes through
 * enemies, spawning its effect once per enemy. It returns to its pool when it leaves the camera's
 * viewport.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class StraightPierceBehavior : BaseWeapon
{	
	Vector3 direction = Vector3.zero;
	ArrayList alreadyAffected = new ArrayList();
	
	float startTime;
	
	public bool effectAmountDecaysWithDistance = false;
	
	public virtual void Start()
	{
		base.Start();
	}
	
	void OnEnable()
	{
		base.OnEnable();
		_transform.collider.enabled = true;
		startTime = Time.time;
		direction = Vector3.zero;
		// A fresh list on each enable lets enemies hit during an earlier use from the pool be hit
		// again.
		alreadyAffected = new ArrayList();
	}
	
	void Update() 
	{
		if(direction == Vector3.zero)
		{
			// Direction is fixed on the first Update after enabling, taken from wherever the
			// projectile is at that moment.
			direction = (landingPosition - _transform.position).normalized;
		}
						
		rigidbody.velocity = direction * speedFactor;
		
		Vector3 viewPort = Camera.mainCamera.WorldToViewportPoint( _transform.position );
		if( viewPort.x < 0 || viewPort.x > 1 || viewPort.y < 0 || viewPort.y > 1 )
		{
			pGO.ReturnToPool();
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.tag == "Enemy" && !alreadyAffected.Contains(collision.gameObject))
		{
			GameObject enemy = collision.gameObject;
			alreadyAffected.Add(enemy);
			
			GameObject effect = instantiateEffectAtBallOnSingle(enemy);
			if(effectAmountDecaysWithDistance)
			{
				WeaponEffect weaponEffect = effect.GetComponent<WeaponEffect>();
				// The scale falls with enemy height: y 0 gives 1.1, y 480 gives 0.6, and y 960 or
				// above gives 0.1.
				weaponEffect.statusDurationOrDistance = weaponEffect.ogStatusDurationOrDistance * (1.1f - Mathf.Clamp01(enemy.transform.position.y/960.0f));
			}
		}
	}	
}
