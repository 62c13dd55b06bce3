using UnityEngine;
using System.Collections;

public class HasLimitedLifetime : MonoBehaviour {
	public float lifeTime = 1;
	
	private PooledGameObject pGO;
	
	// Runs on every use: a pooled object is enabled again each time it is reused
	void OnEnable () {
		pGO = GetComponent<PooledGameObject>();
		if (pGO != null)
		{
			StartCoroutine(waitThenReturnToPool());
		} else {
			Destroy(gameObject, lifeTime);
		}
	}
	
	IEnumerator waitThenReturnToPool() {
		yield return new WaitForSeconds(lifeTime);
		pGO.ReturnToPool();
	}
}
