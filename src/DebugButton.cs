/*
 * Refreshes its label every frame with the current debug-mode ON/OFF flag.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour {
    public UILabel debugText;
	
	void Update() {
		debugText.text = "Debug: " + (GameManager.debugMode.isOn ? "ON" : "OFF");
	}
}
