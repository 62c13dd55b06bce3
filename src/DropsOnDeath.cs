/*
 * On destruction, spawns dropPrefab where the object stood with chance probabilityOfDrop; a value
 * of 0.05 means about one drop in twenty.
 */
using UnityEngine;
 
public class DropsOnDeath: MonoBehaviour {
	public GameObject dropPrefab;
	public float probabilityOfDrop = 0.05f;
	
	void OnDestroy() {
        if(Random.value <= probabilityOfDrop) {
			Instantiate(dropPrefab, transform.position, Quaternion.identity);
		}
	}
}
