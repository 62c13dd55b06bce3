/*
 * Drives the game-over window: MainMenu and Retry start a screen transition that later calls back
 * DoMainMenu or DoRetry on this object, which switch the game mode and destroy the window.
 */
using UnityEngine;

public class GameOverButtonController : MonoBehaviour
{
    //music runs out
	void Start ()
	{
        if(this.audio)
            this.audio.PlayDelayed(4f);	
	}
	
    void Update()
    {
    }

    private void MainMenu()
    {
        SquareFlipper.Instance.transitionScreen(ViewManager.Instance.MainMenuCamPos, this.gameObject, "DoMainMenu");
    }

    private void DoMainMenu()
    {
        GameManager.startMainMenu();
		dismissWindow();
    }

    private void Retry()
    {
        SquareFlipper.Instance.transitionScreen(Vector3.zero, this.gameObject, "DoRetry");
    }

    private void DoRetry()
    {
        GameManager.loadGame();
        Destroy(this.gameObject);
    }

    private void dismissWindow()
    {
        Destroy(this.gameObject);
    }

    public void createWindow()
    {
        Transform allT = this.gameObject.GetComponentInChildren<Transform>();
        // A foreach over a Transform visits its direct children, so only those are reactivated.
        foreach (Transform t in allT)
        {
            t.gameObject.SetActive(true);
        }
    }
}
