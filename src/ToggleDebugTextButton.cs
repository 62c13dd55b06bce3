/*
 * Clicking flips the global debug-text flag, then redraws the linked radio indicator.
 */
using UnityEngine;

public class ToggleDebugTextButton : MonoBehaviour {
	
	public DebugTextRadio dbgTxtRadio;

	void OnClick() {
		GameManager.debugMode.DebugText = !GameManager.debugMode.DebugText;
		dbgTxtRadio.Update();
	}
}
