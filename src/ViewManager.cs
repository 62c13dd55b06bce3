/*
 * Maps game states onto three views and applies them in two steps. updateGameState, called as a
 * GameState observer, only records the new view in a static field. Update then applies that view
 * on the next frame if it differs from the last one applied. Applying a view toggles the main-menu
 * and shop object groups and pans the camera, while PLAY leaves both untouched. Awake sets the
 * singleton Instance and subscribes, and OnDestroy unsubscribes.
 */
using UnityEngine;

public enum ViewState
{
	MAIN_MENU,
	PLAY, 
	SHOP
}

public class ViewManager : MonoBehaviour, IGameStateObserver {
	
	/// <summary>
	/// Static, so the view state survives scene reloads and is shared by every instance.
	/// </summary>
	private static ViewState currentViewState = ViewState.MAIN_MENU;
	public static ViewState CurrentViewState
	{
		get{return currentViewState;}
	}
	
	public GameObject[] MainMenuViewObjects;
	public GameObject[] ShopSceneObjects;
	public Vector3 MainMenuCamPos;
	public Vector3 PlayCamPos;
	public Vector3 ShopCamPos;
	
	public static ViewManager Instance;
	
	/// <summary>
	/// This starts at MAIN_MENU, the enum's zero value, so Update skips an initial main-menu view;
	/// Start applies that one instead.
	/// </summary>
	private ViewState lastSeenUnderSceneState;
	
	public void updateGameState(GameStates state)
	{
		// Any state not listed, such as VICTORY, falls through to PLAY.
		ViewState nextState = ViewState.PLAY;
		
		switch (state)
		{
		    case GameStates.PRE_GAME:
		    case GameStates.PLAY:
		    case GameStates.BOSS_PRE:
		    case GameStates.TEACH_SPELL_PRE:
			    nextState = ViewState.PLAY;
			    break;
			    
			case GameStates.MAIN_MENU:
		    case GameStates.DANGER_PRE:
		    case GameStates.DANGER_APPROACHING:
			    nextState = ViewState.MAIN_MENU;
			    break;
			    
		    case GameStates.SHOP_PRE:
		    case GameStates.SHOP:
			    nextState = ViewState.SHOP;
			    break;
		    
		    default: break;
		}
		
		currentViewState = nextState;
	}
	
	void Awake()
	{
		Instance = this;
		GameState.attachObserver(this);
	}

    void OnDestroy()
    {
		GameState.detachObserver(this);
	}
	
	// Use this for initialization
	void Start ()
	{
		updateView(currentViewState);
	}
	
	// Update is called once per frame
	void Update () {
		if (currentViewState != lastSeenUnderSceneState)
		{
			updateView(currentViewState);
			lastSeenUnderSceneState = currentViewState;
		}
	}
	
	private void updateView(ViewState state)
	{
		switch (state)
		{
			case ViewState.MAIN_MENU:
				setIsActive(MainMenuViewObjects, true);
				setIsActive(ShopSceneObjects, false);
				break;
				
			case ViewState.SHOP:
				setIsActive(MainMenuViewObjects, false);
				setIsActive(ShopSceneObjects, true);
				break;
		}
		
		
		switch (state)
		{
			case ViewState.MAIN_MENU:
				// This relies on CameraPanController.Instance already existing when the view is
				// applied.
				CameraPanController.Instance.PanToTarget(MainMenuCamPos);
				break;
				
			case ViewState.PLAY:
				break;
				
			case ViewState.SHOP:
				CameraPanController.Instance.PanToTarget(ShopCamPos);
				break;
		}
	}
	
	private void setIsActive(GameObject[] gos, bool val)
	{
		foreach (GameObject go in gos)
		{
			go.SetActive(val);
		}
	}
}
