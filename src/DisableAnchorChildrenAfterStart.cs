/*
 * Turns off every tk2dCameraAnchor on this object and its children once, at Start.
 */
using UnityEngine;
 
public class DisableAnchorChildrenAfterStart: MonoBehaviour {

	void Start() {
		foreach(var childAnchor in GetComponentsInChildren<tk2dCameraAnchor>()){
			childAnchor.enabled = false;
		}
	}
	
	void Update() {
	
	}
}
