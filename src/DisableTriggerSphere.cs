/*
 * On each enable the collider turns on; Update turns it off after timeToDisable seconds.
 */
using UnityEngine;
 
public class DisableTriggerSphere: MonoBehaviour {
	public float timeToDisable;
    private float now;
	int maxRange = 425;

    void OnEnable() {
        now = Time.time;
        collider.enabled = true;
    }
	
	void Update() {
		if(Time.time - now > timeToDisable) {
			collider.enabled = false;
		}
	}
}
