/*
 * Handles the bonus-round end window's buttons: both start the next level, Shop keeping the shop
 * state and Continue skipping it after a screen transition that calls back GameContinue.
 */
using UnityEngine;

public class BonusEndWindowButtonController : MonoBehaviour
{
    private void Shop()
    {
        GameState.dontSkipNextShopState();
        GameManager.startNextLevel();
        dismissWindow();
    }

    private void Continue()
    {
        SquareFlipper.Instance.transitionScreen(
            Vector3.zero,
            this.gameObject,
            "GameContinue");
        // Shrinking the window instead of destroying it hides it while keeping it alive to receive
        // the callback.
        this.gameObject.transform.localScale = Vector3.zero;
    }

    private void GameContinue()
    {
        GameState.skipNextShopState();
        GameManager.startNextLevel();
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
