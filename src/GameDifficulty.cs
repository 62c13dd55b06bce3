/// <summary>
/// The three difficulty levels, in order from EASY to HARD.
/// </summary>
public enum GameDifficulty
{
	EASY,
	MEDIUM,
	HARD
}
