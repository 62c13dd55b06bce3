/*
 * Victory window buttons: Shop starts the next level normally and Continue starts it skipping the
 * shop; both destroy the window, as does a return to the main menu.
 */
using UnityEngine;


public class VictoryWindowButtonController : MonoBehaviour 
{

	private void Shop()
	{
        GameManager.startNextLevel();
        dismissWindow();
	}

    private void Continue()
    {
        GameManager.startNextLevelAndSkipShop();
        dismissWindow();
    }

    private void dismissWindow()
    {
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    private void FixedUpdate()
    {
        if (GameState.getCurrentGameState() == GameStates.MAIN_MENU)
            dismissWindow();
    }
}
