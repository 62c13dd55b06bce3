/*
 * Runs a shell game with three chests: only the middle one holds 300 coins, the others hold 1.
 * After a short delay, Update keeps picking two chests at random and sliding them into each
 * other's places, speeding up after every swap. Once shuffleTime has passed and the last swap
 * lands, it turns the chests' colliders and the cannon back on so the player can shoot one. The
 * chests ArrayList holds the chests that are not moving at that moment.
 */
using System;
using System.Collections;
using UnityEngine;

public class BonusStage4 : BonusStage {
    private ArrayList chests = new ArrayList();
    private float shuffleTime = 8;
    private float speed = 10;
    private float speedupShuffle = 6;
    private float startTime = 2;
    private GameObject chest1;
    private GameObject chest2;
    private bool chooseChests;
    private bool doShuffle;
    private bool done;
    private float padX = 200;
    private Vector2 loc1;
    private Vector2 loc2;
    private Vector2 coinTarget;

    private GameObject coinPrefab;
    private GameObject coin;

    void Awake() {
        base.Awake();
    }

    // Use this for initialization
    void Start() {
        Vector2 chestPosition = GlobalConfig.getBonusSpawnPosition(2);
        float startPosX = chestPosition.x;

        // Disable cannon from shooting
        cannon.setEnabled(false);
        for (int j = 0; j < 3; j++) {
            currentChest = createChest(EnemyDefinitions.getEnemyByName("chest").getPrefab(), chestPosition, Quaternion.Euler(0f, 0f, 0f));
            currentChest.transform.parent = gameObject.transform;
            EnemyBehavior ebehavior = currentChest.GetComponent<EnemyBehavior>();
            if(j == 1) { // The Jackpot if there was one
                ebehavior.coinsToDrop = 300;
                coinPrefab = ebehavior.dropPrefab;
            } else {
                ebehavior.coinsToDrop = 1;
            }
            chestPosition = new Vector2(chestPosition.x + padX, chestPosition.y);

            chests.Add(currentChest);
        }
        foreach (GameObject g in chests) {
            // Chests cannot be hit while they are being shuffled.
            g.collider.enabled = false;
        }
        // The three timers change here from durations into absolute times: moving starts after 2
        // s, bigger speed steps begin at 6 s, and new swaps stop at 8 s.
        shuffleTime = Time.time + shuffleTime;
        speedupShuffle = Time.time + speedupShuffle;
        startTime = Time.time + startTime;
        chooseChests = true;

    }

    // Update is called once per frame
    void Update() {
        base.Update();
        if (hasBegun) cannon.setEnabled(done); // the round's start enabled it again after Start held it
        if (Time.time > startTime) {
            if (hasBegun) {
                numShots = cannon.getAmmoForBonusStage();
            }
            if (chooseChests) {
                // Each pick is removed from chests before the next one is made, so the two chests
                // always differ, and the third chest stays where it is.
                int choice1 = UnityEngine.Random.Range(0, chests.Count);
                chest1 = (GameObject)chests[choice1];
                loc1 = new Vector2(chest1.transform.position.x, chest1.transform.position.y);
                chests.RemoveAt(choice1);
                int choice2 = UnityEngine.Random.Range(0, chests.Count);
                chest2 = (GameObject)chests[choice2];
                loc2 = new Vector2(chest2.transform.position.x, chest2.transform.position.y);
                chests.RemoveAt(choice2);
                chooseChests = false;
                doShuffle = true;
            }
            if (doShuffle && Time.time < shuffleTime) {
                // MoveTowards moves each chest speed units per frame, not scaled by deltaTime, so
                // how long a swap takes depends on the frame rate.
                chest1.transform.position = Vector2.MoveTowards(chest1.transform.position, loc2, speed);
                chest2.transform.position = Vector2.MoveTowards(chest2.transform.position, loc1, speed);
                Vector2 chest1Loc = new Vector2(chest1.transform.position.x, chest1.transform.position.y);
                Vector2 chest2Loc = new Vector2(chest2.transform.position.x, chest2.transform.position.y);
                if (chest1Loc == loc2 && chest2Loc == loc1) {
                    chests.Add(chest1);
                    chests.Add(chest2);
                    chooseChests = true;
                    // Each finished swap adds 1 to speed before speedupShuffle and 5 after it.
                    if (Time.time < speedupShuffle) {
                        speed++;
                    } else {
                        speed += 5;
                    }
                }
            } else if (Time.time >= shuffleTime && chest1 != null && chest2 != null) {
                Vector2 chest1Loc = new Vector2(chest1.transform.position.x, chest1.transform.position.y);
                Vector2 chest2Loc = new Vector2(chest2.transform.position.x, chest2.transform.position.y);
                if (!done && chest1Loc != loc2 && chest2Loc != loc1) {
                    chest1.transform.position = Vector2.MoveTowards(chest1.transform.position, loc2, speed);
                    chest2.transform.position = Vector2.MoveTowards(chest2.transform.position, loc1, speed);
                } else if (!done && chest1Loc == loc2 && chest2Loc == loc1) {
                    chests.Add(chest1);
                    chests.Add(chest2);
                    done = true;
                    cannon.setEnabled(true);
                }
                // The colliders that were turned off in Start come back only now, and the checks
                // for null skip any chest that has been destroyed.
                if (done) {
                    foreach (GameObject g in chests) {
                        if (g != null) {
                            g.collider.enabled = true;
                        }
                    }
                }
            }
        }
    }
}
