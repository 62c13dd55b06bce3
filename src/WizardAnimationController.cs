/*
 * Drives the wizard's bone animation from two observer feeds: cannon states (casting, shooting,
 * idle) and game states (victory, death, idle). Start subscribes to both feeds and OnDestroy
 * unsubscribes.
 */
using UnityEngine;
using SmoothMoves;

public class WizardAnimationController : MonoBehaviour, ICannonObserver, IGameStateObserver {
	
	public BoneAnimation wizardAnimation;
	
	private CannonStates wizstate;
	
	public void updateCannonState(CannonStates state)
	{
		wizstate = state;
		switch (wizstate)
		{
			case CannonStates.START_AIM: 		
			case CannonStates.AIMING:
				wizardAnimation.CrossFade("Cast");
				break;
			
			case CannonStates.SHOOT:
				wizardAnimation.Play("Shoot");	
				break;
							
			case CannonStates.BEGIN: 			
			case CannonStates.IDLE: 			
			default: 						
				// The cannon's return to idle is suppressed in victory, teach-spell-end and
				// game-over states, so it cannot override the Victory or Die clip set by
				// updateGameState.
				if (GameState.getCurrentGameState() != GameStates.VICTORY
                    && GameState.getCurrentGameState() != GameStates.TEACH_SPELL_END
                    && GameState.getCurrentGameState() != GameStates.GAMEOVER)
				{				
					// Queued, so Idle follows the current clip, such as Shoot, instead of cutting
					// it off.
					wizardAnimation.CrossFadeQueued("Idle");
				}
				break;	
		}
	}
	
	public void updateGameState(GameStates state)
	{
		switch (state)
		{
			case GameStates.VICTORY:
		    case GameStates.TEACH_SPELL_END:
				wizardAnimation.Play("Victory");
			    break;
			case GameStates.GAMEOVER:
				wizardAnimation.Play("Die");
				break;
			default:
				wizardAnimation.Play("Idle");
				break;
		}
	}
	
	// Use this for initialization
	void Start () {
		Cannon.attachObserver(this);
		GameState.attachObserver(this);
	}
	
	void OnDestroy()
	{
		Cannon.detachObserver(this);
		GameState.detachObserver(this);
	}
	
	void FixedUpdate()
	{
	}
}
