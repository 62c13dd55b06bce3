/*
 * Runs the dark wizard boss fight during BOSS_ROUND. After a start delay, whenever no illusions
 * remain, the disappear coroutine hides the wizard offscreen, waits, and then pools five
 * illusions. The wizard and illusions are then shuffled across six slots. While on the field, the
 * wizard summons one energy ball, and checkAnimation picks the cast clips. A hit on the real
 * wizard cancels the ball and destroys all illusions, which restarts the cycle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DarkWizardBehavior : MonoBehaviour
{

	public GameObject smokePrefab;
	public GameObject energyBallPrefab;
	public SmoothMoves.BoneAnimation darkWizardAnimation;
	public EnemyBehavior ebScript;
	public GameObject energyBall;


	private float delay = 2f;
	private float timeUntilDisappear = 9f;
	private Vector3[] spawnPositions;

	private int illusionHitCounter = 0;
	private int illusionsAlive = 0;

	private bool startFight = false;
	private bool makingIllusions = false;
	private bool attackOnce = false;
	private bool callOnce = false;
	private bool doneShuffling = false;
	private bool playUnleash = false;
	private bool playCast = false;
	private bool gotHit = false;
	private bool summonOneBall = false;

	public bool summoningEnergyBall = false;
	public bool summonedEnergyBall = false;
	public bool onField = false;

	private List<GameObject> illusions;

	public static DarkWizardBehavior instance;

	void Awake(){
		instance = this;
	}

	void Start ()
	{
		ebScript = gameObject.GetComponent<EnemyBehavior> ();
		illusions = new List<GameObject> ();
		// Six slots in a 3-by-2 grid 200 units apart, with the boss spawn point at the top middle.
		Vector3 enemySpawnPosition = GlobalConfig.getBossSpawnPosition (4);
		spawnPositions = new Vector3[] { new Vector3 (enemySpawnPosition.x - 200, enemySpawnPosition.y, enemySpawnPosition.z),	
				new Vector3 (enemySpawnPosition.x, enemySpawnPosition.y, enemySpawnPosition.z),		
				new Vector3 (enemySpawnPosition.x + 200, enemySpawnPosition.y, enemySpawnPosition.z),		
				new Vector3 (enemySpawnPosition.x - 200, enemySpawnPosition.y - 200, enemySpawnPosition.z),
				new Vector3 (enemySpawnPosition.x, enemySpawnPosition.y - 200, enemySpawnPosition.z),
				new Vector3 (enemySpawnPosition.x + 200, enemySpawnPosition.y - 200, enemySpawnPosition.z),
			};
	}

	void Update ()
	{	
		if (GameState.getCurrentGameState () == GameStates.BOSS_PRE)
			return;
		if (GameState.getCurrentGameState () == GameStates.BOSS_ROUND) {
			if (startFight) {
				// While dying, the pending disappear is stopped so no new illusions appear, and
				// the other enemies are cleared.
				if (ebScript.isDying ()) {
					StopCoroutine ("disappear");
					StageManager.DESTROYALLNONBOSSENEMIES ();
				} else {
					checkHitOnIllusion ();
					// makingIllusions blocks a second disappear while one is waiting;
					// shufflePositions clears it.
					if (illusionsAlive <= 0 && !makingIllusions) {
						makingIllusions = true;
						StartCoroutine ("disappear", timeUntilDisappear);
					}
					
					// doneShuffling ignores hits until the wizard has been placed in the pattern.
					if (ebScript.isHit && doneShuffling) {
						if (summoningEnergyBall) {
							destroyEnergyBall ();
						}
						gotHit = true;
						playCast = false;
						
						destroyIllusions ();
					}
					
					// summonOneBall limits this to one summon per shuffle; the ball counts as
					// summoned 6 seconds later.
					if (onField && !summoningEnergyBall && !summonedEnergyBall && !summonOneBall) {
						summonOneBall = true;
						destroyEnergyBall ();
						StartCoroutine ("doSummonEnergyBall", 6f);
					}
					checkAnimation ();
				}
				
			} else {
				if (!callOnce) {
					StartCoroutine (startFightAfterSomeDelay (delay));
					callOnce = true;
				}
			}
		}
	}
	
	
	
	
	void checkAnimation ()
	{
		
		if (!gotHit) {
			// IdleToCast plays once when summoning starts, then Cast while IdleToCast is not
			// playing. Unleash plays once after the ball is summoned; otherwise Idle is queued.
			if (summoningEnergyBall && !playCast) {
				if (darkWizardAnimation.AnimationClipExists ("IdleToCast")) {
					darkWizardAnimation.Play ("IdleToCast");
					playCast = true;
				}
			} else if (summoningEnergyBall && playCast) {
				if (darkWizardAnimation.AnimationClipExists ("Cast") && !darkWizardAnimation.IsPlaying ("IdleToCast")) {
					darkWizardAnimation.Play ("Cast");
				}
			} else if (!summoningEnergyBall && summonedEnergyBall && !playUnleash) {
				if (darkWizardAnimation.AnimationClipExists ("Unleash")) {
					darkWizardAnimation.Play ("Unleash");
					playUnleash = true;
					playCast = false;
				}
			} else {
				if (darkWizardAnimation.AnimationClipExists ("Idle")) {
					darkWizardAnimation.CrossFadeQueued ("Idle");
				}
			}
		} else {
			if (darkWizardAnimation.AnimationClipExists ("Idle")) {
				darkWizardAnimation.CrossFadeQueued ("Idle");
			}
		}
	}
	
	
	void checkHitOnIllusion ()
	{
		// i advances only past unhit illusions because Remove shifts later items down. E.g. with
		// three alive and the first hit, index 0 is checked again and now holds the former second.
		for (int i = 0; i < illusionsAlive;) {
			GameObject current = illusions [i];
			EnemyBehavior curES = current.GetComponent<EnemyBehavior> ();
			if (curES != null) {
				if (curES.isHit) {
					GameObject smoke = GameObjectPool.Instance.PoolInstantiate (smokePrefab, current.transform.position, Quaternion.identity);
					smoke.transform.parent = StageManager.getCurrentStage ().transform;
					illusionHitCounter++;
					illusions.Remove (current);
					illusionsAlive--;
				} else {
					i++;
				}
			}
		}
	}
	
	void destroyEnergyBall ()
	{
		// Stopping the pending summon first keeps it from setting summonedEnergyBall after the
		// ball is gone.
		StopCoroutine ("doSummonEnergyBall");
		if (energyBall != null) {
			DarkWizardEnergyBall energyBallScript = energyBall.GetComponent<DarkWizardEnergyBall> ();
			energyBallScript.energyBallDestroy ();
		}
		energyBall = null;
	}
	
	void destroyIllusions ()
	{
		int length = illusions.Count;
		for (int i = 0; i < length; i++) {
			GameObject current = illusions [0];
			GameObject smoke = GameObjectPool.Instance.PoolInstantiate (smokePrefab, current.transform.position, Quaternion.identity);
			smoke.transform.parent = StageManager.getCurrentStage ().transform;
			// Each illusion cancels its own summoning ball, summons a minion, then is forced to
			// die.
			DarkWizardIllusionBehavior illusionBehaviorScript = current.GetComponent<DarkWizardIllusionBehavior> ();
			if (illusionBehaviorScript.summoningEnergyBall) {
				illusionBehaviorScript.destroyEnergyBall ();
			}
			illusionBehaviorScript.doSummonMinion ();
			current.GetComponent<EnemyBehavior> ().forceDie ();
			illusions.RemoveAt (0); //this works because the list is shrinking each time
			illusionsAlive--;
		}
	}
	
	IEnumerator doSummonEnergyBall (float delayTime)
	{
		// summoningEnergyBall stays true for delayTime, then summonedEnergyBall switches
		// checkAnimation to Unleash.
		summoningEnergyBall = true;
		Vector3 energyBallPosition = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1);
		
		energyBall = GameObjectPool.Instance.PoolInstantiate (energyBallPrefab, energyBallPosition, Quaternion.identity);
		energyBall.transform.parent = StageManager.getCurrentStage ().transform;
		
		DarkWizardEnergyBall eBallScript = energyBall.GetComponent<DarkWizardEnergyBall> ();
		eBallScript.darkWizardReference = gameObject;
		yield return new WaitForSeconds (delayTime);
		summoningEnergyBall = false;
		summonedEnergyBall = true;
	}
	
	IEnumerator startFightAfterSomeDelay (float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		startFight = true;
	}
	
	IEnumerator attackPlayer ()
	{
		yield return new WaitForSeconds (3f);
		PlayerStateManager.getPlayerState ().loseLife (2);
	}
	
	IEnumerator disappear (float secondsToDisappear)
	{
		yield return new WaitForSeconds (secondsToDisappear);
		// Both waits use the same value, so with the default 9 the wizard stays 9 seconds after
		// the last illusion falls, then hides 9 more before illusions appear.
		summoningEnergyBall = false;
		summonedEnergyBall = false;
		onField = false;
		GetComponent<Collider>().enabled = false;
		doneShuffling = false;
		GameObject deathCloud = GameObjectPool.Instance.PoolInstantiate (smokePrefab, this.transform.position, Quaternion.identity);
		deathCloud.transform.parent = StageManager.getCurrentStage ().transform;
		this.transform.position = GameObjectPool.OFFSCREEN;
		yield return new WaitForSeconds(secondsToDisappear);
		summonIllusions ();
		
	}
	
	void summonIllusionsOffscreen ()
	{
		int length = 5;
		for (int i = 0; i < length; i++) {
			GameObject illusion = GameObjectPool.Instance.PoolInstantiate (EnemyDefinitions.getEnemyByName ("darkwizardillusion").getPrefab (), GameObjectPool.OFFSCREEN, Quaternion.identity);
			illusion.transform.parent = StageManager.getCurrentStage ().transform;
			illusions.Add (illusion);
			illusionsAlive++;
		}
	}
	
	void summonIllusions ()
	{
		illusionHitCounter = 0;
		//this will pool the illusions offscreen
		summonIllusionsOffscreen ();
		// shufflePositions needs at least five pooled illusions to fill the non-wizard slots.
		shufflePositions ();
		
	}
	
	//moves darkwizard and all the illusions into a pattern
	void shufflePositions ()
	{
			
		
		// randomIndex picks the wizard's slot from 0 to 5, and j walks the illusions over the
		// other slots. E.g. with 2, illusions 0 and 1 take slots 0 and 1, and illusions 2 to 4
		// take slots 3 to 5.
		int randomIndex = Random.Range (0, 6);
		for (int i = 0, j = 0; i < spawnPositions.GetLength(0); i++) {
			if (i == randomIndex) {
				transform.position = spawnPositions [i];
				GameObject smoke = GameObjectPool.Instance.PoolInstantiate (smokePrefab, transform.position, Quaternion.identity);
				smoke.transform.parent = StageManager.getCurrentStage ().transform;
				ebScript.enemyAnimation.Stop();
			} else {
				DarkWizardIllusionBehavior illusionBehaviorScript = illusions [j].GetComponent<DarkWizardIllusionBehavior> ();
				EnemyBehavior curES = illusions [j].GetComponent<EnemyBehavior> ();
				curES.enemyAnimation.Stop();
				illusions [j].transform.position = spawnPositions [i];
				illusionBehaviorScript.onField = true;
				illusionBehaviorScript.darkWizardReference = gameObject;
				illusionBehaviorScript.destroyEnergyBall ();
				GameObject smoke = GameObjectPool.Instance.PoolInstantiate (smokePrefab, illusions [j].transform.position, Quaternion.identity);
				smoke.transform.parent = StageManager.getCurrentStage ().transform;
				j++;
			}
		}
		// Resets the round: the wizard is hittable, on the field and ready to summon one ball, and
		// disappear can start again once all illusions are gone.
		destroyEnergyBall ();
		GetComponent<Collider>().enabled = true;
		makingIllusions = false;
		attackOnce = false;
		doneShuffling = true;
		onField = true;
		
		summoningEnergyBall = false;
		summonedEnergyBall = false;
		playUnleash = false;
		playCast = false;
		gotHit = false;
		summonOneBall = false;
	}
	
}
