/*
 * Lays out a 5 by 5 grid of pooled chests with random coin values. Once the bonus round has begun,
 * it keeps numShots equal to the cannon's bonus ammo.
 */
using System;
using UnityEngine;

// generate 5x5 grid
public class BonusStage3 : BonusStage {
    private float padX = 100;
    private float padY = 100;

	void Awake () {
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {	
	    Vector3 chestPosition = GlobalConfig.getBonusSpawnPosition(1) + new Vector3(0,-50, 0);

	    float startPosX = chestPosition.x;
        for (int i = 0; i < 5; i++) {
            for (int j = 0; j < 5; j++) {
                currentChest = createChest(EnemyDefinitions.getEnemyByName("chest").getPrefab(), chestPosition, Quaternion.Euler(0f, 0f, 0f));
                currentChest.transform.parent = gameObject.transform;
                EnemyBehavior ebehavior = currentChest.GetComponent<EnemyBehavior>();
                // Random.Range on ints gives 20 to 209; dividing and then multiplying by 5 rounds
                // down to a multiple of 5, so 137 becomes 135.
                ebehavior.coinsToDrop = UnityEngine.Random.Range(20, 210) / 5 * 5;
                chestPosition = new Vector3(chestPosition.x + padX, chestPosition.y, chestPosition.z);
            }
			// Each new row starts again at the first column's x and sits padY higher; the first
			// row is 50 below bonus spawn point 1.
			chestPosition = new Vector3(startPosX, chestPosition.y + padY, chestPosition.z);
        }
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
        if (hasBegun) {
            numShots = cannon.getAmmoForBonusStage();
        }
	}
}
