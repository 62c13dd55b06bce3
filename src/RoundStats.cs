// Keeps the current round's RoundData; a round that begins (normal, boss, bonus or tutorial play)
// starts with fresh data, which stays readable until the next round begins (the victory summary).
public class RoundStats : IGameStateObserver
{
	private static RoundStats instance;
	public static RoundStats Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new RoundStats();
				GameState.attachObserver(instance);
			}
			return instance;
		}
	}
	
	private RoundData currentRoundData = new RoundData();
	
	public void updateGameState(GameStates state)
	{
		switch(state)
		{
			case GameStates.PLAY:
			case GameStates.BOSS_ROUND:
			case GameStates.BONUS_ROUND:
			case GameStates.TEACH_SPELL:
				currentRoundData = new RoundData();
				break;
		}
	}
	
	public RoundData getCurrentRoundStatsData()
	{
		return currentRoundData;
	}
}
