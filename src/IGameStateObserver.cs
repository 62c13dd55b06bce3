/// <summary>
/// Receives the current GameStates value each time updateGameState is called.
/// </summary>
public interface IGameStateObserver
{
	void updateGameState(GameStates state);
}
