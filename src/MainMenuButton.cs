/*
 * Resets the time scale and clears the stage, then flips to the main-menu camera. DoClick runs
 * after the flip to unpause and open the main menu.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	void OnClick() {
		Time.timeScale = 1;

		StageManager.clearCurrentStage();
		SquareFlipper.Instance.transitionScreen(ViewManager.Instance.MainMenuCamPos, this.gameObject, "DoClick");
	}

	private void DoClick() {
		GameManager.Instance.unPauseGame();
		GameManager.startMainMenu();
	}
}
