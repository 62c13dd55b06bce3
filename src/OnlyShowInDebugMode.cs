/*
 * Deactivates its object at Start unless debug mode is on. Later toggles are not checked again.
 */
using UnityEngine;

public class OnlyShowInDebugMode : MonoBehaviour {

	void Start () {
		if(!GameManager.debugMode.isOn) {
			this.gameObject.SetActive(false);
		}
	}
}
