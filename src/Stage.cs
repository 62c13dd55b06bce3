/*
 * Spawns a stage's enemies from its StageData, which initializeStage must supply before Start or
 * Start throws. Start turns each spawn point's node list into an enumerator already on its first
 * node. Once the game state becomes PLAY, spawning begins three seconds later. After that, each
 * frame spawns the nodes whose time, counted from the start, has passed. The stage is defeated
 * once no spawn points remain and no EnemyBehavior is left among its children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Stage : MonoBehaviour, IGameStateObserver {

	/// <summary>
	/// Spawn point key for "no fixed lane"; spawnEnemy picks a random lane spawn point for it.
	/// </summary>
	public static int RANDOM_LANE_INDEX = -1;
	/// <summary>
	/// Filled by getNumLivingEnemies, so LivingEnemies is as fresh as the last isDefeated call that
	/// found spawning done.
	/// </summary>
	private static EnemyBehavior[] livingEnemiesStashed = new EnemyBehavior[0];

	protected bool hasBegun = false;
	private float spawnBeginTime = 0;

	private StageData stageData;

	// Dictionary to store current enumerator for each lane
	private Dictionary<int, IEnumerator<SpawnNode>> spawnPointToSpawnNodeEnumeratorsMap = new Dictionary<int, IEnumerator<SpawnNode>>();

	// number of enemies spawned
	private List<GameObject> spawnedEnemies = new List<GameObject>();
	private int numSpawned = 0;
	private int _numEnemiesKilled = 0;
	private Dictionary<Enemy, int> enemyKillCounter = new Dictionary<Enemy, int>();

	public void updateGameState(GameStates state) {
		switch(state) {
			case GameStates.PLAY:
				Invoke("BeginSpawning", 3.0f);
				break;
		}
	}

	void BeginSpawning() {
		hasBegun = true;
		spawnBeginTime = Time.time;
	}
	
	public int NumSpawned {
		get {
			return numSpawned;
		}
	}
	
	public void initializeStage(StageData stageData) {
		Debug.Log("Initializing Stage with stageData of " + stageData.getSpawnPoints().Count + "lanes");
		this.stageData = stageData;
	}
	
	void Awake() {
		numSpawned = 0;
		GameState.attachObserver(this);
	}
	
	void OnDestroy() {
		GameState.detachObserver(this);
	}
	
	void Start() {
		if(stageData == null) {
			throw(new System.Exception("Undefined StageData for this stage. Setup the stage first with initializeStage()!"));
		}
		
		// Initialize spawn node enumerators
		foreach(KeyValuePair<int, List<SpawnNode>> pair in stageData.getSpawnPointToSpawnNodeDict) {
			IEnumerator<SpawnNode> spawnNodeEnum = pair.Value.GetEnumerator();
			// Empty lists are skipped, so a stage with no nodes at all is done spawning from the
			// start.
			if(spawnNodeEnum.MoveNext()) {
				spawnPointToSpawnNodeEnumeratorsMap.Add(pair.Key, spawnNodeEnum);
			}
		}
	}

	
	void Update() {
		// Before the delayed start, frames are skipped unless no spawn points remain, in which
		// case spawnEnemies runs over an empty map.
		if (!hasBegun && !isDoneSpawning()) {
			return;
		}
		spawnEnemies();
	}
	
	protected void spawnEnemies() {
		List<int> spawnPointsDone = new List<int>();
		
		// For each spawn point
		foreach(KeyValuePair<int, IEnumerator<SpawnNode>> pair in spawnPointToSpawnNodeEnumeratorsMap) {
			// Each spawn point spawns at most one node per frame, so nodes that share a time come
			// out on successive frames.
			IEnumerator<SpawnNode> currEnum = pair.Value;

			if(currEnum.Current == null) continue;

			// Check if it's the time to spawn that enemy
			if(Time.time - spawnBeginTime >= currEnum.Current.getTime()) {
				// spawn it
				spawnedEnemies.Add(spawnEnemy(EnemyDefinitions.getEnemyByName(currEnum.Current.getEnemyName()), pair.Key));

				// Offset next enemy
				if(!currEnum.MoveNext()) spawnPointsDone.Add(pair.Key);
			}
		}
		
		// Cleanup map for the finished queues
		foreach(int key in spawnPointsDone) {
			// Removal waits until after the loop, because the map can't change while it is being
			// enumerated.
			spawnPointToSpawnNodeEnumeratorsMap.Remove(key);
		}
	}
	
	public bool isDefeated() {
		return isDoneSpawning() && this.getNumLivingEnemies() == 0;
	}
	
	public StageData getStageData() {
		return this.stageData;
	}
	
	protected virtual GameObject spawnEnemy(Enemy enemy, int lane) {
		Vector3 spawnPos;

		if(lane == RANDOM_LANE_INDEX) {
			spawnPos = GlobalConfig.Instance.laneSpawnPoints[Random.Range(0, GlobalConfig.Instance.laneSpawnPoints.Length)].position;
		} else {
			spawnPos = GlobalConfig.Instance.laneSpawnPoints[lane].position;
		}

		// Parented to the stage so that getNumLivingEnemies finds it among the stage's children.
		GameObject enemyObj = GameObjectPool.Instance.PoolInstantiate(enemy.getPrefab(), spawnPos, Quaternion.identity);
		enemyObj.transform.parent = this.transform;
		numSpawned++;
		
		return enemyObj;
	}

	public static EnemyBehavior[] LivingEnemies {
		get {
			return livingEnemiesStashed;
		}
	}

	private int getNumLivingEnemies() {
		livingEnemiesStashed = transform.GetComponentsInChildren<EnemyBehavior>();
		return livingEnemiesStashed.Length;
	}

	public int numEnemiesKilled {
		get {
			return _numEnemiesKilled;
		}		
	}

	public void incrementNumEnemiesKilled() {
		_numEnemiesKilled++;
	}

	public void incrementKillCount(Enemy enemy) {
		int val = 0;
		if(enemyKillCounter.TryGetValue(enemy, out val)) {
			enemyKillCounter[enemy]++;
		} else {
			enemyKillCounter[enemy] = 1;
		}
	}

	public Dictionary<Enemy, int> getEnemyKillCountsMap() {
		return enemyKillCounter;
	}
	
	protected bool isDoneSpawning() {
		return spawnPointToSpawnNodeEnumeratorsMap.Keys.Count == 0;
	}
}
