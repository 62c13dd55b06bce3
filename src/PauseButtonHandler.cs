/*
 * Pauses the game from the Menu or Escape key. While the game is paused, tiles are flipping or the
 * camera is panning, the button is hidden by scaling it to zero; otherwise FixedUpdate restores
 * the scale captured in Awake.
 */
using UnityEngine;

public class PauseButtonHandler : MonoBehaviour {


	private Vector3 ogScale;
	
	private void Awake(){
		
		ogScale = transform.localScale;
		
	}
	private void TogglePause(){


		GameManager.Instance.togglePause();


		
		if (shouldHideButton()){
			
			transform.localScale = Vector3.zero;
					
		}
		
		
	}
	
	
	private void Update () {

		// This only pauses and never unpauses, so holding the key cannot flip the pause back on
		// later frames.
		if ((Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Escape)) && !shouldHideButton()){
			if (!GameManager.Instance.isGamePaused()){
					OnPress ();
				}	
		}
	}


	void FixedUpdate(){
		if (!shouldHideButton()){
			transform.localScale = ogScale;
		} else {
			transform.localScale = Vector3.zero;	
		}

	}
	bool shouldHideButton() {
			return GameManager.Instance.isGamePaused() || (SquareFlipper.Instance.IsTransitioning || CameraPanController.Instance.IsPanning);
		
	}
	void OnPress(){
		
		TogglePause();
	}
}
