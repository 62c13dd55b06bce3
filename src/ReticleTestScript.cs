using UnityEngine;

public class ReticleTestScript : MonoBehaviour {
	
	
	Vector3 originalScale;
	
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
	}
}
