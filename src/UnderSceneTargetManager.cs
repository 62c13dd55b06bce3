/*
 * Records ViewManager's view state at Start and compares it with the current state every frame.
 */
using UnityEngine;

public class UnderSceneTargetManager : MonoBehaviour {
	
	ViewState currentUnderSceneState;
	// Use this for initialization
	void Start () {
		currentUnderSceneState = ViewManager.CurrentViewState;
	}

	void Update () {
		if (currentUnderSceneState != ViewManager.CurrentViewState)
		{
		}
	}
}
