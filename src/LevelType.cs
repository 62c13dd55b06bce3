/// <summary>
/// The kinds of level, one value for each stage type.
/// </summary>
public enum LevelType
{
	TUTORIAL,
	BONUS,
	BOSS,
	NORMAL
}
