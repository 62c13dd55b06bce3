/// <summary>
/// Gets each new CannonStates value through updateCannonState when notified.
/// </summary>
public interface ICannonObserver
{
	void updateCannonState(CannonStates state);
}
