using UnityEngine;
using System.Collections;

public class HasLimitedLifetime : MonoBehaviour {
	public float lifeTime = 1;
	
	private PooledGameObject pGO;
	
	// Use this for initialization
	void Start () {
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
