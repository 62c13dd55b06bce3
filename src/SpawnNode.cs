using UnityEngine;

/**
 * A node that contains spawn times and spawn enemies.
 * A Stage Knows when it should tell these guys to spawn stuff.
 */
public class SpawnNode {
	
	private string enemyName;
	private float time;
	
	public SpawnNode(string enemyName, float time) {
		this.enemyName = enemyName;
		
		// Clamp time
		if(time < 0) {
			time = 0.0f;
			} this.time = time;
	}
	
	public string getEnemyName() { 
		return this.enemyName;
	}
	
	public float getTime() {
		return this.time;
	}
}
