/*
 * Hides every active child of the NGUI anchor while the menu is enabled and reactivates exactly
 * those children when it is disabled, so children that were already hidden stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseMenu : MonoBehaviour {
	
	public GameObject DebugMenuOptions;
	
	private List<Transform> guistuff = new List<Transform>();
	
	void OnEnable() {
		foreach(Transform t in WindowManager.Instance.NGUIAnchor.transform) {
			if(t.gameObject.activeSelf) {
				guistuff.Add(t);
				t.gameObject.SetActive(false);
			}
		}
	}
	
	void OnDisable() {
		foreach(Transform t in guistuff) {
			t.gameObject.SetActive(true);
		}
		guistuff = new List<Transform>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI() {
		DebugMenuOptions.SetActive(GameManager.debugMode.isOn);
	}
}
