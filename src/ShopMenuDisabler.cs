/*
 * Every frame, hides all listed objects while the game is in an undefined, pre-game, round or
 * pre-round state or is paused, and shows them in every other state.
 */
using UnityEngine;

public class ShopMenuDisabler : MonoBehaviour {

	//objects enumerated here will toggled on/off depending on the current GameState
	public GameObject [] toBeToggled;
	
	void Update () {
		GameStates currentGameState = GameState.getCurrentGameState();
		// Pause hides them even in a state that would otherwise show them.
		if(currentGameState == GameStates.UNDEFINED || 
		currentGameState == GameStates.PLAY ||
		currentGameState == GameStates.NORMAL_ROUND_PRE ||
		currentGameState == GameStates.PRE_GAME ||
		currentGameState == GameStates.TEACH_SPELL_PRE ||
		currentGameState == GameStates.TEACH_SPELL ||
		currentGameState == GameStates.BOSS_PRE ||
		currentGameState == GameStates.BOSS_ROUND ||
		currentGameState == GameStates.BONUS_ROUND ||
		currentGameState == GameStates.BONUS_PRE ||
		GameManager.Instance.isGamePaused()
		)
		{
			foreach(GameObject element in toBeToggled){
				element.SetActive(false);
			}
		}
		else{
			foreach(GameObject element in toBeToggled){
				element.SetActive(true);
			}
		}
	}
}
