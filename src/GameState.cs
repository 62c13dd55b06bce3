/*
 * Runs the game flow as a static state machine. Public calls such as beginGame set a state
 * directly, while updateGameStateIfChanged, polled each frame by GameManager.Update, asks
 * determineGameState for the next one. Each real change notifies every attached observer. Many
 * states wait for readyToGoNextState, a timed delay or a stage or camera condition, and
 * readyNextState and ranOnce are cleared whenever determineGameState picks a new state.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameState {
	public static GameDifficulty difficulty = GameDifficulty.MEDIUM;
	
	private static GameStates currentGameState = GameStates.BOOT_UP;
	private static List<IGameStateObserver> observers = new List<IGameStateObserver>();
	
	public static bool skipShop = false;
	private static bool readyNextState = false;
	
	private static float _sessionStartTime = 0f;
	/// <summary>
	/// Whole seconds since the last beginGame, truncated by the int cast.
	/// </summary>
	public static int SessionTime 
	{ 
		get { return (int)(Time.time - _sessionStartTime); }
	}
	
	/// <summary>
	/// Zero means no delay is running; set by returnStateAfterDelayInSecs and cleared on every
	/// state change.
	/// </summary>
	private static float delayEndTime = 0f;
		
	// Player Config
	public static int SaveSlot = 1;
	
	private static bool startMainMenuRequested = false;
	
	public static void goToState(GameStates state)
	{
		updateGameState(state);
	}
	
	
	public static void startMainMenu()
	{
		if (currentGameState == GameStates.MAIN_MENU)		// already in the main menu (back from a dialog): observers must show it again
		{
			// updateGameState notifies only on a real change, so this call is the only
			// notification when the state stays MAIN_MENU.
			notifyGameStateChange(GameStates.MAIN_MENU);
		}
		updateGameState(GameStates.MAIN_MENU);
	}
	
	public static void beginGame()
	{
		_sessionStartTime = Time.time;
		updateGameState(GameStates.PRE_GAME);
	}
	
	public static void beginNormalRound()
	{
		updateGameState(GameStates.NORMAL_ROUND_PRE);
	}
	
	public static void beginTutorialRound()
	{
		updateGameState(GameStates.TEACH_SPELL_PRE);
	}
	
	// Menu -> Bonus round
	public static void beginBonusRound()
	{
		updateGameState(GameStates.BONUS_PRE);
	}
	
	public static void beginBossRound()
	{
		// Enters PRE_GAME just like beginGame, without resetting the session time;
		// determineGameState then sends it to DANGER_PRE only if skipShop is set and the stage is
		// a boss stage, else to SHOP_PRE.
		updateGameState(GameStates.PRE_GAME);
	}
	
	public static void endGame()
	{
		updateGameState(GameStates.END);
	}
	
	public static void attachObserver(IGameStateObserver obs)
	{
		observers.Add(obs);
		obs.updateGameState(currentGameState);
	}

	public static void detachObserver(IGameStateObserver obs)
	{
		observers.Remove(obs);
	}
	
	public static void updateGameStateIfChanged()
	{
		GameStates newState = determineGameState();
		if(newState!=currentGameState)
			updateGameState(newState);
	}
	public static void skipNextShopState()
	{
		skipShop = true;
	}
	public static void dontSkipNextShopState()
	{
		skipShop = false;
	}
	private static void updateGameState(GameStates newState)
	{
		// Stamped even when the state is unchanged, which restarts the 0.5 second waits in the
		// DANGER and BOSS states.
		_lastStateChangeTime = Time.time;
		if(currentGameState!=newState)
		{
			Debug.Log ("GameState change " + currentGameState + " -> " + newState + ": " + observers.Count + " observers notified");
			currentGameState = newState;
			delayEndTime = 0;
			notifyGameStateChange(currentGameState);
		}
	}
	
	private static float _lastStateChangeTime = 0f;
	private static float timeSinceLastStateChange
	{
		get { return Time.time - _lastStateChangeTime; }
	}
	
	private static bool ranOnce = false;
	private static GameStates determineGameState()
	{
		GameStates newState = currentGameState;
		switch(currentGameState)
		{
			case GameStates.PRE_GAME :
				Debug.Log (StageManager.getCurrentStageNum());
				if (skipShop)
				{
					// skipShop is consumed here, so it skips one shop only.
					skipShop = false;
					
					if (StageManager.isCurrentlyBossStage)
						newState = GameStates.DANGER_PRE;
					else
						newState = GameStates.NORMAL_ROUND_PRE;
				}
				else
				{
					newState = GameStates.SHOP_PRE;
				}
				break;
			
			case GameStates.NORMAL_ROUND_PRE :
				if (readyNextState)
				{
					newState = GameStates.PLAY;
				}
				break;
			case GameStates.SHOP_PRE :
				newState = GameStates.SHOP;
				break;
			
			case GameStates.SHOP :
				break;
			case GameStates.START :
				newState = GameStates.PLAY;
				break;
			case GameStates.TEACH_SPELL_PRE :
				if (readyNextState)
				{
					newState = GameStates.TEACH_SPELL;
				}
				break;
			case GameStates.BONUS_PRE :
				if (readyNextState)
				{
					newState = GameStates.BONUS_ROUND;
				}
				break;
			case GameStates.TEACH_SPELL :
				if (((TutorialStage)StageManager.getCurrentStage()).dummyDefeated())
				{	
					newState = returnStateAfterDelayInSecs(GameStates.TEACH_SPELL_END, 3f);
				}
				break;
			case GameStates.TEACH_SPELL_END :
				if (readyNextState)
				{	
					// Set before startCurrentLevel so the next PRE_GAME step skips the shop;
					// startCurrentLevel may already move the state through beginGame or
					// beginTutorialRound.
					skipShop = true;
					GameManager.startCurrentLevel();
					newState = GameStates.PRE_GAME;
				}
				break;
			case GameStates.DANGER_PRE :
				if (timeSinceLastStateChange >= .5f && !Camera.main.GetComponent<CameraPanController>().IsPanning && readyNextState)
				{
					newState = GameStates.DANGER_APPROACHING;
				}
				break ;
			case GameStates.DANGER_APPROACHING :
				if (timeSinceLastStateChange >= .5f && !Camera.main.GetComponent<CameraPanController>().IsPanning && readyNextState)
				{
					newState = GameStates.BOSS_PRE;
				}
				break ;
			case GameStates.BOSS_PRE :
				// ranOnce makes the camera pan start only on the first frame spent in BOSS_PRE; it
				// is cleared again when the state moves on.
				if (!ranOnce)
				{
					CameraPanController.Instance.PanToTarget( Vector3.zero, 5f );
					ranOnce = true;
				}
				if (timeSinceLastStateChange >= .5f && !Camera.main.GetComponent<CameraPanController>().IsPanning && readyNextState)
				{
					newState = GameStates.BOSS_ROUND;
				}
				ItemDefinitions.clearAllCooldowns();
				break ;
			case GameStates.PLAY :
			case GameStates.BOSS_ROUND :
				// Lives are checked first, so running out of lives wins over a defeated stage in
				// the same frame.
				if (PlayerStateManager.getPlayerState().getLives() <= 0)
				{
					newState = returnStateAfterDelayInSecs(GameStates.GAMEOVER, 1f);
					
				}
				else if (StageManager.getCurrentStage().isDefeated())
				{
					if (currentGameState == GameStates.PLAY)
					{
						newState = returnStateAfterDelayInSecs(GameStates.NORMAL_ROUND_END, 1f);
					}
					else if (currentGameState == GameStates.BOSS_ROUND)
					{
						newState = returnStateAfterDelayInSecs(GameStates.BOSS_END, 1f);
					}
				}
				break;
				
			case GameStates.NORMAL_ROUND_END :
			case GameStates.BOSS_END :
				if (readyNextState)
				{
					newState = GameStates.VICTORY;
				}
				break;
			case GameStates.BONUS_ROUND :
				if (((BonusStage)StageManager.getCurrentStage()).isOutOfAmmo())
				{
					newState = returnStateAfterDelayInSecs(GameStates.BONUS_END, 3f);
				}
				break;
			case GameStates.GAMEOVER :
				break ;
			case GameStates.VICTORY :
				break ;

			case GameStates.RETRY :
				break;
			case GameStates.END :
				break;
		}

		if (newState != currentGameState)
		{
			// Cleared so the next state waits for a fresh readyToGoNextState call.
			readyNextState = false;
			ranOnce = false;
		}
		return newState;
	}
	
	private static GameStates returnStateAfterDelayInSecs(GameStates state, float delayInSecs)
	{
		// The first call arms the shared timer and keeps the current state; for example, first
		// called at 10.0 with 1 second, it returns the target on the first frame at 11.0 or later.
		if (delayEndTime == 0)
		{
			delayEndTime = Time.time + delayInSecs;
		} else {
			if (Time.time >= delayEndTime)
			{
				delayEndTime = 0;
				return state;
			}
		}
		return currentGameState;
	}
	
	
	private static void notifyGameStateChange(GameStates newGameState)
	{
		// Loops over a copy so an observer can attach or detach during notification without
		// breaking the enumeration.
		foreach(IGameStateObserver obs in new List<IGameStateObserver>(observers))
		{
			if(obs==null) continue;
			obs.updateGameState(newGameState);
		}
	}
	
	public static GameStates getCurrentGameState()
	{
		return currentGameState;
	}

	public static void readyToGoNextState()
	{
		// Only determineGameState clears this flag, so a flag raised before a direct call such as
		// beginNormalRound carries into that state.
		readyNextState = true;
	}
}
