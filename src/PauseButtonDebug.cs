/*
 * Each frame, copies the debug-mode toggle into the attached UIShow's activeAllGameStates flag.
 */
using UnityEngine;

public class PauseButtonDebug : MonoBehaviour {


	private UIShow uiShow;
	
	void Start () {
		
		uiShow = GetComponent<UIShow>();
	}
	
	void Update () {

		uiShow.activeAllGameStates = GameManager.debugMode.isOn;

	}
}
