/*
 * Feeds and shows the player's score. Each frame it adds ScoreCalculator's next increment to the
 * player state, and each physics step it writes the score to a tk2d text mesh or, failing that, a
 * UILabel. It resets the calculator on the round-boundary states it observes.
 */
using UnityEngine;
 
public class ETDScoreCounter: MonoBehaviour, IGameStateObserver {
	private tk2dTextMesh  scoreText;
	private UILabel 	  scoreLabel;
	
	public void updateGameState(GameStates state) {
		
		switch(state) {

			case GameStates.VICTORY:
			case GameStates.GAMEOVER:			
			case GameStates.RETRY:
			case GameStates.PRE_GAME:
			case GameStates.PLAY:
				ScoreCalculator.reset();
				break;
		}
	}
	
	// Use this for initialization
	void Start() {
		scoreText = GetComponent<tk2dTextMesh>();
		scoreLabel = GetComponent<UILabel>();
        GameState.attachObserver(this);
	}
	
	void Update() {
		if(PlayerStateManager.getPlayerState() != null) {
			PlayerStateManager.getPlayerState().addToScore(ScoreCalculator.getNextScore());
		}
	}
	
	void FixedUpdate() {
		if(PlayerStateManager.getPlayerState() != null) {
			// The "n0" format adds group separators and drops decimals, so 1234567 shows as
			// "1,234,567" in an English culture.
			string outputScore = string.Format("{0:n0}", PlayerStateManager.getPlayerState().getScore()); 
			if(scoreText != null) {
				scoreText.text = outputScore;
				scoreText.Commit();
			}
			else if(scoreLabel != null) {
				scoreLabel.text = outputScore;
			}
		}
	}

    void OnDestroy() {
        GameState.detachObserver(this);
    }
}
