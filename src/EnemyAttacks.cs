/*
 * Tracks whether the player is inside this enemy's trigger. Only during PLAY does it stamp
 * lastAttackTime, at most once per attackTimeInSecs while contact lasts. getEnemyAttacking reports
 * contact regardless of the game state.
 */
using UnityEngine;

public class EnemyAttacks: MonoBehaviour, IGameStateObserver {
	public float attackTimeInSecs = 1.0f;
	public int damagePerAttack = 1;	
	
	private bool enableAttacks;
	private bool enemyIsAttacking = false;
	private float lastAttackTime;
	
	public void updateGameState(GameStates state) {
		
		switch(state) {
			
			case GameStates.PLAY:
				enableAttacks = true;
				break;
				
			default:
				enableAttacks = false;
				break;
		}
	}
	
	void Start() {
		GameState.attachObserver(this);
	}

    void OnDestroy() {
        GameState.detachObserver(this);
    }
	
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Player") {
			enemyIsAttacking = true;
			// lastAttackTime starts at 0, so with attackTimeInSecs of 1 the first stamp needs
			// Time.time past 1, and each later stamp comes more than a second after the previous
			// one.
			if((Time.time - lastAttackTime) > attackTimeInSecs && enableAttacks) {
				lastAttackTime = Time.time;
			}
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Player") {
			enemyIsAttacking = false;
		}
	}
	
	public bool getEnemyAttacking() {
		return enemyIsAttacking;
	}
}
