/*
 * Pooled projectile that travels from originPosition toward landingPosition. It spawns its effect
 * on the first enemy it enters and returns to its pool then, or when it leaves the viewport.
 */
using UnityEngine;

public class StraightShotBehavior : BaseWeapon
{
	Vector3 direction = Vector3.zero;
	
	public virtual void Start()
	{
		base.Start();
		transform.collider.enabled = true;
	}
	
	void OnEnable()
	{
		direction = Vector3.zero;
		base.OnEnable();
	}
	
	void Update() 
	{
		if(direction == Vector3.zero)
		{
			// Unlike the piercing projectile, direction comes from originPosition rather than the
			// current position.
			direction = (landingPosition - originPosition).normalized;
		}
						
		rigidbody.velocity = direction * speedFactor;
		
		Vector3 viewPort = Camera.mainCamera.WorldToViewportPoint( transform.position );
		if( viewPort.x < 0 || viewPort.x > 1 || viewPort.y < 0 || viewPort.y > 1 )
		{
			pGO.ReturnToPool();
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.tag == "Enemy")
		{			
			instantiateEffectAtBallOnSingle(collision.gameObject);
			pGO.ReturnToPool();
		}
	}	
}
