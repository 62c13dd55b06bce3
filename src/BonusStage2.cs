/*
 * Builds a single chest worth 200 coins, 150 units above bonus spawn point 0, under a pivot object
 * at that point. After the round begins, each frame it keeps numShots equal to the cannon's bonus
 * ammo.
 */
using UnityEngine;

public class BonusStage2 : BonusStage {
	void Awake () {
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {	
		Vector3 originPos = GlobalConfig.getBonusSpawnPosition(0);
		Vector3 pos = new Vector3(originPos.x, originPos.y + 150, originPos.z);

		rotateAbout = new GameObject("rotateChest");
		rotateAbout.transform.position = originPos;
		rotateAbout.transform.parent = gameObject.transform;

		currentChest = createChest(EnemyDefinitions.getEnemyByName("chest").getPrefab(), pos, Quaternion.Euler(0f, 0f, 0f));
		currentChest.transform.parent = rotateAbout.transform;
        currentChest.GetComponent<EnemyBehavior>().coinsToDrop = 200;
	}
	
	// Update is called once per frame
	void Update () {
	    base.Update();
	    if(hasBegun) {
	        numShots = cannon.getAmmoForBonusStage();
	        // The chest circles the spawn point with the rotating pivot, and setting its rotation
	        // to identity stops it from tilting as it goes.
	        rotateAbout.transform.RotateAround(Vector3.forward, 1.5f * Time.deltaTime);
	        if (currentChest != null) {
	            currentChest.transform.rotation = Quaternion.identity;
	        }
	    }
	}
}
