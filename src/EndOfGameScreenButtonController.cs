/*
 * A click starts a screen transition toward the main menu. DoClick, called by name afterward,
 * restores the time scale, ends the game and removes the button.
 */
using UnityEngine;

public class EndOfGameScreenButtonController : MonoBehaviour {

    void OnClick() {
        SquareFlipper.Instance.transitionScreen(ViewManager.Instance.MainMenuCamPos, gameObject, "DoClick");
    }
    
    void DoClick() {
		
		Time.timeScale = 1;	
		
        GameState.endGame();
        GameManager.startMainMenu();
        
        Destroy(gameObject);
    }
}
