using UnityEngine;

public class EventManager : MonoBehaviour, IGameStateObserver
{
	void Awake() {
		GameState.attachObserver(this);
        PlayerPrefsManager.incrementBootCount();
    }
	
	void OnDestroy() {
		GameState.detachObserver(this);
	}

	public void updateGameState(GameStates state)
	{
		switch (state) {
			case GameStates.BONUS_ROUND:
				/* This is the end of a stage, save playerdata. */
				PlayerPrefsManager.saveAllData();
                // current stage num not incremented if bonus round, since we are in between levels
                PlayerPrefsManager.saveLevelNum(StageManager.getCurrentStageNum() + 1);
				break;
			
			case GameStates.BOSS_ROUND:
			case GameStates.PLAY:
				/* Save the PlayerState so it can be brought back later. */
				PlayerPrefsManager.saveAllData();
				PlayerStateManager.stashPlayerState();
				break;
			
			case GameStates.VICTORY:
				/* Gold rewards before saving. */
				givePlayerRewardGold();
				PlayerPrefsManager.saveAllData();
				
				// Make sure it's not a boss stage!
				if (!StageManager.isCurrentlyBossStage) {
					PlayerPrefsManager.saveLevelNum(StageManager.getCurrentStageNum() + 1);
				}
				break;
			
			case GameStates.GAMEOVER:
				/* Nothing more to do. */
				break;
				
			case GameStates.END:
				/* Invalidate the save so a new one will be created. */
				PlayerPrefsManager.setIsSaveValid(false);
				break;
		}
	}
	
	private void givePlayerRewardGold()
	{
		/* Get the reward gold from the current stage. */
		StageData sd = StageManager.getCurrentStage().getStageData();
		if (sd != null) {
			int bonusGold = sd.getRewardGold();
			PlayerStateManager.getPlayerState().collectCoin(bonusGold);
		}
	}
	
	private void giveRewardItemToPlayerIfNecessary()
	{
		/* Get the reward item name from the current stage.  If the name exists (i.e., if the
		 * stage did specify an item to drop), then give it to the player. */
		string itemName = StageManager.getCurrentStage().getStageData().getRewardItemName();
        if (itemName != null)
        {
            Item itemobj = ItemDefinitions.getItemByName(itemName);
            Inventory.Instance.givePlayerItem(itemobj);
        }
	}
}
