using UnityEngine;

//if pooled, then return to the pool after a specifed time
//if not pooled (in the scene), destroy it after that time
public class ReturnToPoolAfterTime : MonoBehaviour {
	
	PooledGameObject pGO;
	
	//if -1, then this has been initialized yet, and this script has not been loaded in a scene
	//in an object pool
	public float timeTilRTP = -1;
	
	// Use this for initialization
	void Awake () {
		pGO = this.GetComponent<PooledGameObject>();
	}
	
	void OnEnable () {
		//if -1, then this has been initialized yet, and this script has not been loaded in a scene
		//in an object pool
		if (timeTilRTP > -1f){
			Invoke ("ReturnMeToPool", timeTilRTP);
			timeTilRTP = -1f;
		}
	}
	
	void ReturnMeToPool () {
		//returns self to pool, even if not in a pool
		pGO.ReturnToPool();
	}
	
	void Update () {}
}
