using UnityEngine;


public class ETDUtil {

	public static GameObject spawnEnemy(Enemy enemy, Vector3 position) {
		GameObject E = enemy.getPrefab();
		
		GameObject go = GameObjectPool.Instance.PoolInstantiate(E, position, Quaternion.identity);
		
		Stage stage = StageManager.getCurrentStage();
        if(stage != null) {
			go.transform.parent = stage.gameObject.transform;
		}
		return go;
	}
}
