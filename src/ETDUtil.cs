/*
 * Spawns an enemy's prefab from the object pool at a given position and, when a stage is current,
 * parents it under that stage's transform.
 */
using UnityEngine;


public class ETDUtil {

	public static GameObject spawnEnemy(Enemy enemy, Vector3 position) {
		GameObject go = GameObjectPool.Instance.PoolInstantiate(enemy.getPrefab(), position, Quaternion.identity);
		
		Stage stage = StageManager.getCurrentStage();
        if(stage != null) {
			go.transform.parent = stage.gameObject.transform;
		}
		return go;
	}
}
