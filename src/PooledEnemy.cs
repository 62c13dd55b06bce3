/*
 * Pool hook for enemies that passes renew and cleanup to an EnemyBehavior on the same object, if
 * there is one, stops its iTween motion on cleanup, and destroys the object when it has no pool or
 * key.
 */
using UnityEngine;

public class PooledEnemy : PooledGameObject {

	private EnemyBehavior enemyBehavior;
	
	private void Awake()
	{
		enemyBehavior = GetComponent<EnemyBehavior>();
	}
	
	public override void Renew()
	{
		base.Renew();
		if(enemyBehavior != null)
			enemyBehavior.Renew();
	}
	
	public override void Cleanup()
	{
		if(enemyBehavior != null)
			enemyBehavior.Cleanup();
		
		iTween.Stop(gameObject);
	}
	
	public override void ReturnToPool()
	{
		if(myKey != null && myPool != null)
		{
			base.ReturnToPool();
		}
		else
			Destroy(gameObject);
	}
}
