using UnityEngine;

// singleton - DO NOT add this to a different gameobject
public class GlobalConfig : MonoBehaviour {

	public tk2dSpriteCollectionData INVENTORY_ITEM_SPRITESHEET;
	
	private static GlobalConfig instance;
	
	public Transform[] laneSpawnPoints;
	
	public Transform[] bonusSpawnPoints;
	
	public Transform[] bossSpawnPoints;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	public static GlobalConfig Instance {
		get { return instance; }
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static float getLanePositionX (int lane) {
		return Instance.laneSpawnPoints[lane].transform.position.x;
	}
	
	public static Vector3 getBonusSpawnPosition(int bonusSpawnNode) {
		return Instance.bonusSpawnPoints[bonusSpawnNode].transform.position;
	}
	
	public static Vector3 getBossSpawnPosition(int bossSpawnNode) {
		return Instance.bossSpawnPoints[bossSpawnNode].transform.position;
	}
}
