/*
 * Runs a tutorial stage by spawning training dummies and pointing-hand hints in Start, with a
 * layout that depends on the tutorial stage number. Each frame Update drops destroyed dummies from
 * the list. Once the list is empty it marks the stage done and destroys the hints; until then,
 * during TEACH_SPELL, it decides which hint to show. The game-state observer, attached in Awake
 * and detached in OnDestroy, records that TEACH_SPELL has begun and destroys both hands at
 * TEACH_SPELL_END.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TutorialStage : Stage, IGameStateObserver
{
    protected Cannon cannon;
    /// <summary>
    /// Set only when TEACH_SPELL arrives, and never cleared; it gates dummyDefeated.
    /// </summary>
    protected bool hasBegun;
    public List<GameObject> dummies;
    /// <summary>
    /// WaveProgress divides by this count, so it should match the number of dummies Start spawns.
    /// </summary>
    public int numDummiesSpawned = 3;
    protected GameObject hand;
    protected GameObject hand2;
    /// <summary>
    /// Reset to false at the end of Start and set true by Update whenever no dummies remain.
    /// </summary>
    bool dummiesDead;
	/// <summary>
	/// Tutorial stage 2 sets these two: dummyTap points at a dummy and spellTap at an element
	/// button; teachCooldown holds the cooldown-teaching GUI while it is shown.
	/// </summary>
	GameObject dummyTap;
	GameObject spellTap;
	GameObject teachCooldown;
    public void updateGameState(GameStates state)
    {
        switch (state)
        {
            case GameStates.TEACH_SPELL:
                hasBegun = true;
                break;
            case GameStates.TEACH_SPELL_END:
                if (hand != null)
                    Destroy(hand);
                if (hand2 != null)
                    Destroy(hand2);
                
                break;
            
        }
    }

    void Awake()
    {
        GameState.attachObserver(this);
    }
    void OnDestroy()
    {
        GameState.detachObserver(this);
    }
	
	/// <summary>
	/// Before TEACH_SPELL has been seen this returns false, even if every dummy is already gone.
	/// </summary>
	public bool dummyDefeated() {
		return hasBegun ? this.dummiesDead : false;
	}


    void Start()
    {
        dummies = new List<GameObject>();
        if (StageManager.getCurrentTutorialStageNum() == 1)
        {

            // Stage 1 spaces dummies 200 apart, starting 200 left of bonus spawn 0; with 3 dummies
            // and a spawn x of X they stand at X-200, X (the armored one, index 1) and X+200.
            Vector3 dummySpawnPosition = GlobalConfig.getBonusSpawnPosition(0) - (Vector3.right * 200);
            Vector3 offset = Vector3.right * 200;
            for (int i = 0; i < numDummiesSpawned; i++)
            {
                GameObject curDum;
                if (i == 1)
                {
                    curDum = Instantiate(EnemyDefinitions.getEnemyByName("armordummy").getPrefab(), dummySpawnPosition, Quaternion.Euler(0, 0, 0)) as GameObject;
                }
                else
                {
                    curDum = Instantiate(EnemyDefinitions.getEnemyByName("dummy").getPrefab(), dummySpawnPosition, Quaternion.Euler(0, 0, 0)) as GameObject;
                }

                curDum.transform.parent = gameObject.transform;
                dummies.Add(curDum);
                dummySpawnPosition += offset;
            }
            //setup hand
            GameObject handPrefab = (GameObject)Resources.Load("Prefabs/Player/TutorialHand");
            // After the loop dummySpawnPosition has moved past the last dummy, but only its y and
            // z are used; the hand goes to lane 5, 200 below the dummy row.
            Vector3 playerPos = new Vector3(GlobalConfig.getLanePositionX(5), dummySpawnPosition.y - 200, dummySpawnPosition.z);
            hand = Instantiate(handPrefab, playerPos, Quaternion.Euler(0, 0, 0)) as GameObject;
            hand.transform.parent = gameObject.transform;
            // Kept hidden until Update sees TEACH_SPELL.
            hand.SetActive(false);
        }
        else if (StageManager.getCurrentTutorialStageNum() == 2)
        {
            // In stage 2 hand is an empty container for the dummy tap, so hiding or destroying it
            // also takes dummyTap with it.
            hand = new GameObject();
            hand.transform.parent = gameObject.transform;
            // Spacing here is 100, giving X-100, X and X+100 for 3 dummies.
            Vector3 dummySpawnPosition = GlobalConfig.getBonusSpawnPosition(0) - (Vector3.right * 100);
            Vector3 offset = Vector3.right * 100;
            GameObject handPrefab = Resources.Load("Prefabs/TapHandSecond") as GameObject;
            // This loaded value is replaced by the instance made for dummy index 1; only that
            // instance is kept as dummyTap.
            GameObject tapHand = Resources.Load("Prefabs/TapHandSecond") as GameObject;
            for (int i = 0; i < numDummiesSpawned; i++)
            {
                GameObject curDum = Instantiate(EnemyDefinitions.getEnemyByName("dummy").getPrefab(), dummySpawnPosition, Quaternion.Euler(0, 0, 0)) as GameObject;

                curDum.transform.parent = gameObject.transform;
                dummies.Add(curDum);
                if (i == 1)
                {
                    // Placed 50 right of and 50 below the dummy, at a fixed z of 50.
                    tapHand = Instantiate(handPrefab, new Vector3(dummySpawnPosition.x + 50, dummySpawnPosition.y - 50, 50), Quaternion.identity) as GameObject;
                    tapHand.transform.parent = hand.transform;
                    dummyTap = tapHand;
                }
                dummySpawnPosition += offset;
            }
            // Only the first button holding a non-NORMAL item gets hand2. If there is none,
            // spellTap stays null and Update skips all of its tap-switching.
            foreach (ElementSelector b in ItemMenu.Instance.buttons)
            {
                if (b.item != null && b.item.Element != Elements.NORMAL)
                {

                    var buttonPos = b.transform.position;
                    hand2 = Instantiate(handPrefab, new Vector3(buttonPos.x + 50, buttonPos.y - 50, 50), Quaternion.identity) as GameObject;
                    hand2.transform.parent = b.transform;
                    hand2.SetActive(false);
					spellTap = hand2;
                    break;
                }
            }


            hand.SetActive(false);
        }
        dummiesDead = false;
    }

    void Update()
    {

        try
        {
            // The first pass only detects destroyed entries. Destroyed Unity objects compare equal
            // to null, so the RemoveAll below prunes them.
            bool removeNull = false;
            foreach (var a in dummies)
            {
                if (a == null)
                    removeNull = true;
            }

            if (removeNull)
            {
                dummies.RemoveAll(d => d == null);	// Mono's Remove(null) took a destroyed object; .NET's only a real null
                removeNull = false;
            }
        }
        catch (System.InvalidOperationException)
        { Debug.Log("An idiot wrote this code."); }

        // This branch runs on every frame after the last dummy is gone; the null checks keep
        // repeated destroys harmless.
        if (dummies.Count <= 0)
        {
            dummiesDead = true;
            if (hand != null)
            {
                hand.SetActive(false);
                Destroy(hand);

                hand = null;
            }
            if (hand2 != null)
            {
                Destroy(hand2);
                hand2 = null;
            }
            if (teachCooldown != null) {
                Destroy (teachCooldown);
            }
        } else {
            // Update reads the current state directly rather than hasBegun. It returns early once
            // hand has been destroyed, for example at TEACH_SPELL_END.
            if (GameState.getCurrentGameState () == GameStates.TEACH_SPELL) {
				if (hand == null) {
					return;
				}

                hand.SetActive(true);
                if (hand2 != null)
                {
                    hand2.SetActive(true);
                }
                if (dummyTap != null)
                {
                    // Follows the first surviving dummy, 50 to the right and 50 toward -z; the
                    // pruning above keeps dummies[0] a live object.
                    dummyTap.transform.position = dummies[0].transform.position + Vector3.right * 50 + Vector3.back * 50;
                }
                bool unhidden = false;
                if (spellTap != null)
                {
                    // While any equipped non-NORMAL item is on cooldown, both taps are hidden and
                    // a single cooldown teacher is created.
                    foreach (Item i in Inventory.Instance.getEquippedItems())
                    {
                        if (i != null)
                        {
                            if (i.Element != Elements.NORMAL)
                            {
                                if (i.isOnCoolDown())
                                {
                                    unhidden = true;
                                    spellTap.SetActive(false);
                                    dummyTap.SetActive(false);
                                    if (teachCooldown == null)
                                    {
                                        teachCooldown = WindowManager.Instance.instantiateNGUI(Resources.Load("Prefabs/GUI/CooldownTeacher") as GameObject);
                                    }
                                }
                            }
                        }
                    }
                    // Otherwise the hint points at the spell button until an item is active, then
                    // at the dummy, and any cooldown teacher is removed.
                    if (!unhidden)
                    {
                        if (Inventory.Instance.getActiveItem() == null)
                        {
                            dummyTap.SetActive(false);
                            spellTap.SetActive(true);
                        }
                        else
                        {
                            dummyTap.SetActive(true);
                            spellTap.SetActive(false);
                        }
                        if (teachCooldown != null)
                        {
                            Destroy(teachCooldown);
                        }
                    }
                }
            }
        }
    }
}
