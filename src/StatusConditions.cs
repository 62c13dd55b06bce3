/// <summary>
/// Status conditions by name; NONE is first, so it is the enum's default.
/// </summary>
public enum StatusConditions
{
	NONE,
	SLOW,
	STUN,
	KNOCKBACK,
	KNOCKTO
}
