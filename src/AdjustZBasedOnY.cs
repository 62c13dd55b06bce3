/*
 * Each frame sets z to 500 plus 0.02 times y, so y=100 gives z=502 and y=-100 gives z=498.
 */
using UnityEngine;

public class AdjustZBasedOnY : MonoBehaviour {

	private Transform _transform;
	
	// Use this for initialization
	void Awake () {
		_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		_transform.position = new Vector3(_transform.position.x, _transform.position.y, 500 + _transform.position.y*.02f);
	}
}
