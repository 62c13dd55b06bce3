/*
 * Clicking flips the global zero-cooldown flag and immediately redraws the linked ZeroCDRadio
 * indicator.
 */
using UnityEngine;

public class ToggleZeroCooldownButton : MonoBehaviour {
	
	public ZeroCDRadio zeroCDRadio;
		
	void OnClick() {
		GameManager.debugMode.ZeroCoolDown = !GameManager.debugMode.ZeroCoolDown;
		zeroCDRadio.Update();
	}
}
