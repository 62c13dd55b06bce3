/// <summary>
/// Five states, numbered 0 (BEGIN) to 4 (SHOOT) in declaration order.
/// </summary>
public enum CannonStates
{
	BEGIN,
	IDLE,
	START_AIM,
	AIMING,
	SHOOT
}
