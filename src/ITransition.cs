/// <summary>
/// A transition that runs in or out and reports when done.
/// </summary>
public interface ITransition
{
	bool isTransitionComplete();
	void transitionIn();
	void transitionOut();
}
