/*
 * On click, unpauses and starts the next fifth level with the boss flag set.
 */
using UnityEngine;

public class NextBonusButton : MonoBehaviour {


	private void OnClick(){

		GameManager.Instance.unPauseGame();

		int currentLevelNum = GameManager.getCurrentLevelNum();
		
		if (currentLevelNum < 25){
			// Integer division rounds up to the next multiple of five: 7 becomes 10, and 10
			// becomes 15.
			currentLevelNum = (currentLevelNum/5 + 1) * 5;
			
		} else 
		{
			currentLevelNum = 5;
		}
		
		StageManager.setCurrentStageNum(currentLevelNum);
		
		StageManager.isCurrentlyBossStage = true;
		StageManager.isCurrentlyBonusStage = false;
		
		GameManager.startNextLevel();

	}
}
