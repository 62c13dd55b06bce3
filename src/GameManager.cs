using UnityEngine;
using Boomlagoon.JSON;

public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	private bool isPaused;
	private GameObject pauseMenu;
	
	private static bool isGameStarted = false;
	
	public static bool needTeachSpell1 = false;			// use variable to prevent tutorial spell 1 from showing up every stage until player dies or quits game
	public static bool needTeachSpell2 = false;			// use variable to prevent tutorial spell 2 from showing up every stage until player dies or quits game
	
	private static DebugMode _debugMode = new DebugMode(Debug.isDebugBuild);
	public static DebugMode debugMode { get { return _debugMode; } }
	
	void Awake()
	{
		instance = this;	
	}
	
	public static GameManager Instance 
	{ 
		get { return instance; }
	}
	
	// Use this for initialization
	void Start ()
	{	
		ItemDefinitions.LoadItemDefinitions();
		
		GameObjectPool.Instance.preLoad();
		
		print ("[GS] Bootup process complete.");
	
		startMainMenu(); 
	}
	
	public static void startMainMenu()
	{
		StageManager.clearCurrentStage();
		GameState.startMainMenu();
	}
	
	// Creates a new game instance and starts at the given level
	private static void startGame(int level)
	{
		DialogueBox.initializeJsonData();
		
		Debug.Log ("Starting Game: Stage " + level);
		
		PlayerStateManager.initialize();
		GameState.beginGame();
		if (level <= 1 && !debugMode.isOn) // don't skip the shop on the first level unless we're in debug
			GameState.skipNextShopState();
		
		if (needTeachSpell1)
		{
			StageManager.setCurrentStageNum(level);
			GameState.beginTutorialRound();
			StageManager.loadTutorialStage(1);
			needTeachSpell1 = false;		// don't teach the player how to play again unless they start a new game
		}
		
		isGameStarted = true;
	}
	
	
	// New Game sets a default spell layout. Should only be called from New Game button, not when dying.
	public static void startNewGame()
	{	
		Inventory.Instance.initializeNew(); // re-initialize the player inventory

		PlayerStateManager.initialize();
		
		needTeachSpell1 = true;		// use variable to make sure teach spell 1 will show
		needTeachSpell2 = true;		// use variable to make sure teach spell 2 will show
		startGame(1);
	}

	public void pauseGame()
	{
		Time.timeScale = 1.1754944e-38f;
		isPaused = true;
		pauseMenu = WindowManager.Instance.instantiateNGUI(Resources.Load("Prefabs/GUI/PauseMenuScreen") as GameObject, false, null);
		GameObjectPool.Instance.printPoolInfo();
		MusicManager.instance.Pause();
	}
	public void unPauseGame()
	{
		Time.timeScale = 1;
		isPaused = false;
		if (pauseMenu != null)
			Destroy(pauseMenu);
		
		// if its the tutorial stage, bring back the pause button when unpausing
		GameObject pauseButton = GameObject.FindGameObjectWithTag("PauseButton");
		if (pauseButton != null)
		{
			pauseButton.renderer.enabled = true;
			pauseButton.collider.enabled = true;
		}
		
		MusicManager.instance.Resume();
	}

	public void togglePause()
	{
		if (isPaused)
			unPauseGame();
		else
			pauseGame();
	}

	public bool isGamePaused()
	{
		return isPaused;
	}
	
	public static void loadGame()
	{
		DialogueBox.initializeJsonData();
		PlayerPrefsManager.loadAllData();
		GameState.dontSkipNextShopState();
		GameState.beginGame();
		int level = StageManager.getCurrentStageNum();
		if (StageManager.isCurrentlyBossStage) {
			StageManager.loadBossStage(level);
		} else {
			StageManager.loadCurrentStage();
		}
		isGameStarted = true;

	}
	
	public static void startCurrentLevel()
	{
		int numWeapons = Inventory.Instance.getOwnedItems().Count;
		int numAttacks = Inventory.Instance.getOwnedItems().FindAll (item => item.Element == Elements.NORMAL).Count;
		if (numWeapons - numAttacks > 0 && needTeachSpell2)
		{
			GameState.beginTutorialRound();
			StageManager.loadTutorialStage(2);
			needTeachSpell2 = false;		// don't teach player how to play again unless they start a new game
		}
		else
		{
			GameState.beginGame();
			if (!StageManager.isCurrentlyBossStage)
				StageManager.loadCurrentStage();
		}
	}

	public static void startNextLevel()
	{
		int currentLevelNum = StageManager.getCurrentStageNum();
		
		Debug.Log ("startNextLevel() : bonus=" + StageManager.isCurrentlyBonusStage + "|boss=" + StageManager.isCurrentlyBossStage + "|level=" + currentLevelNum + "|level%5==0=" + (currentLevelNum%5 == 0));
		
		GameState.beginGame();
		if (currentLevelNum % 5 == 0 && StageManager.isCurrentlyBonusStage == false && StageManager.isCurrentlyBossStage == false)
		{
			GameState.beginBossRound();
			StageManager.loadBossStage(currentLevelNum);
		}
		else
		{
			if (currentLevelNum % 5 == 0 && StageManager.isCurrentlyBossStage == true && StageManager.isCurrentlyBonusStage == false)
			{
				GameState.beginBonusRound();
				StageManager.loadBonusStage();
			}
			else
			{
				if (currentLevelNum + 1 > StageDefinitions.getNumStages())
				{
					StageManager.setCurrentStageNum(1);
					GameState.startMainMenu();
				}
				else
				{
					// progress current stage level
					StageManager.setCurrentStageNum(currentLevelNum + 1);
					
					StageManager.loadCurrentStage();
				}
			}
		}
	}
	
	public static void startNextLevelAndSkipShop()
	{
		GameState.skipNextShopState();
		startNextLevel();
	}

	public static int getCurrentLevelNum()
	{
		return StageManager.getCurrentStageNum();
	}

	public class DebugMode
	{
		public bool isOn;															// DebugMode is only true in debug build. Use this to manually toggle debug on/off.
		/// <summary>
		/// Whether all spell cooldowns should be 0 in game
		/// </summary>
		public bool ZeroCoolDown { get { return _zeroCoolDown && isOn; } set { _zeroCoolDown = value; } }
		/// <summary>
		/// Whether the debug info label should be displayed in HUD
		/// </summary>
		public bool DebugText { get { return _debugText && isOn; } set { _debugText = value; } }
		
		private bool _zeroCoolDown;
		private bool _debugText;
		
		public DebugMode(bool isOn = false)
		{
			this.isOn = isOn;
		}
	}
	
	void Update()
	{
		GameState.updateGameStateIfChanged();
		
		if (!isGameStarted) return;
		
		if (debugMode.ZeroCoolDown)
		{
			ItemDefinitions.clearAllCooldowns();
		}
	}
}
