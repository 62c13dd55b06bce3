// Holds the current PlayerState, and a copy stashed at the start of a round (SummaryText compares
// the lives with it for the perfect round bonus).
public class PlayerStateManager
{
	private static PlayerState playerState = new PlayerState();
	private static PlayerState stashedPlayerState = null;
	
	// A new game: starting lives and coins, no score.
	public static void initialize()
	{
		playerState = new PlayerState();
		stashedPlayerState = null;
	}
	
	public static PlayerState getPlayerState()
	{
		return playerState;
	}
	
	public static void setPlayerState(PlayerState state)
	{
		playerState = state;
	}
	
	public static void stashPlayerState()
	{
		stashedPlayerState = playerState.copy();
	}
	
	public static PlayerState getStashedPlayerState()
	{
		return stashedPlayerState;
	}
}
