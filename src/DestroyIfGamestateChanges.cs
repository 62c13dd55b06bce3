/*
 * Destroys its GameObject on the first physics step where the game state differs from the one
 * recorded in Start.
 */
using UnityEngine;

public class DestroyIfGamestateChanges : MonoBehaviour
{
    private GameStates startState;
	// Use this for initialization
	void Start ()
    {
        startState = GameState.getCurrentGameState();
	}
	
	void FixedUpdate ()
    {
	    if(GameState.getCurrentGameState() != startState)
        {
            Destroy(this.gameObject);
        }
	}
}
