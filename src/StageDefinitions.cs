/*
 * Builds every stage definition once, in the static constructor. Normal stages come from the
 * normal_stages JSON resource, the bonus stage holds a single chest on the random lane, and five
 * bosses are listed by hand. Each normal stage maps every lane index to its time-sorted spawn
 * nodes and maps the random-lane key to another sorted list, with gold set by stage number. The
 * getters index these lists by one-based stage number.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/**
 * A stage contains how many spawns, times to spawn, to which lanes to spawn the responding enemies
 */
public class StageDefinitions {
	
	/** STATIC VARIABLES **/
    private static List<StageData> mockStageData = new List<StageData>();
	private static List<BonusStageData> mockBonusStageData = new List<BonusStageData>();
	private static List<BossStageData> bosses = new List<BossStageData>();
	private static List<TutorialStageData> tutorialStages = new List<TutorialStageData>();

/** STATIC METHODS **/

	static StageDefinitions() {
		
		loadNormalStages();
		createBonusStages();
		bosses.Add(new BossStageData("skeletonking", "Skeleton King"));
		bosses.Add(new BossStageData("lordzed", "Undead Zed"));
		bosses.Add(new BossStageData("giantgooguy", "Giant Goo Guy"));
		bosses.Add(new BossStageData("bigcyclops", "Cyclops Commander"));
		bosses.Add(new BossStageData("darkwizard", "Dark Wizard"));
	}

	public static BossStageData getBossDataForLevel(int levelNum) {
		// Clamps to 0..25, then picks one boss per block of five levels: levels 5 to 9 give index
		// 0, and level 25 gives index 4.
		levelNum = Mathf.Clamp(levelNum, 0, 25); // Not excluding bonus stage
		Debug.Log("getBossDataForLevel("+levelNum+")");
		return bosses[(levelNum / 5) - 1];
	}

	private static void loadNormalStages() {
		string levelsPath = "JSON/normal_stages";
		TextAsset normalStageJSONFile = (TextAsset)Resources.Load(levelsPath, typeof(TextAsset));
		Debug.Log(normalStageJSONFile);
		
		// Expects a levels array. Each level has enemies and random arrays whose entries give
		// name, numSpawn, timeStart and timeRange; entries in enemies also give a lane.
		JsonData levelsData = JsonMapper.ToObject(normalStageJSONFile.text);
		
		// Get variables
		JsonData enemyData, randomData;
		// Shared by all entries of all levels; each value is reassigned before it is read.
		string enemyName = null; int enemyLane = -1, timeStart = -1, timeRange = -1, numSpawn = -1;
		
		int numLevels = levelsData["levels"].Count;
		// i is one-based so it can serve as the stage number in the reward below; the JSON index
		// is i - 1.
		for(int i = 1; i <= numLevels ; i++) {
			
			Dictionary<int, List<SpawnNode>> spawnMap = new Dictionary<int, List<SpawnNode>>();
			
			// One list per lane spawn point in GlobalConfig, so every lane gets a key even if no
			// enemy uses it.
			List<SpawnNode>[] laneSpawnLists = new List<SpawnNode>[GlobalConfig.Instance.laneSpawnPoints.Length];
			List<SpawnNode> randomSpawnList = new List<SpawnNode>();
			
			for(int j = 0; j < GlobalConfig.Instance.laneSpawnPoints.Length; j++) {
				laneSpawnLists[j] = new List<SpawnNode>();
			}
			
			int numSpawns = levelsData["levels"][i - 1]["enemies"].Count;
			
			for(int k = 0; k < numSpawns; k++) {
				enemyData = levelsData["levels"][i - 1]["enemies"][k];
				enemyName = enemyData["name"].ToString();
				// JSON lanes are one-based, so lane 1 maps to index 0, the first lane spawn point.
				enemyLane = (int) enemyData["lane"] - 1;
				timeStart = (int) enemyData["timeStart"];
				numSpawn =  (int) enemyData["numSpawn"];
				timeRange = (int) enemyData["timeRange"];
				
				for(int n = 1; n <= numSpawn; n++) {
					// Spreads the spawns evenly after timeStart, with the last at timeStart +
					// timeRange. For example, timeStart 2, timeRange 10 and numSpawn 4 give 4.5,
					// 7, 9.5 and 12.
					float spawnDiff = timeStart + (n * ((float) timeRange / numSpawn) );
					
					laneSpawnLists[enemyLane].Add(new SpawnNode(enemyName, spawnDiff));
				}
			}
			
			for(int o = 0; o < GlobalConfig.Instance.laneSpawnPoints.Length; o++) {
				// Stage walks each list in order and waits on its head node, so the lists are
				// sorted by time; an earlier node behind a later one would be held back.
				laneSpawnLists[o].Sort((nodeA, nodeB) => nodeA.getTime().CompareTo(nodeB.getTime()));
				spawnMap.Add(o, laneSpawnLists[o]);
			}
			
			// Random spawns stuff
			int numRandomSpawns = levelsData["levels"][i - 1]["random"].Count;
			
			for(int l = 0; l < numRandomSpawns; l++) {
				randomData = levelsData["levels"][i - 1]["random"][l];
				enemyName = randomData["name"].ToString();
				numSpawn = (int) randomData["numSpawn"];
				timeStart = (int) randomData["timeStart"];
				timeRange = (int) randomData["timeRange"];
			
				for(int m = 1; m <= numSpawn; m++) {
					float spawnDiff = timeStart + (m * ((float) timeRange / numSpawn));
					
					randomSpawnList.Add(new SpawnNode(enemyName, spawnDiff));
				}
			}
			randomSpawnList.Sort((nodeA, nodeB) => nodeA.getTime().CompareTo(nodeB.getTime()));
			
			// All random-lane nodes share one key, so Stage spawns them in time order and picks a
			// lane for each as it spawns.
			spawnMap.Add(Stage.RANDOM_LANE_INDEX, randomSpawnList);
			
			// Stages up to 15 give 15 gold per stage number, so stage 15 gives 225. Later stages
			// give floor(1.5 * i): stage 16 gives 24 and stage 20 gives 30.
			if(i > 15) {
				int rewardGold = Mathf.FloorToInt(1.5f * i);
				mockStageData.Add(new StageData(spawnMap, rewardGold));
			}
			else {
				mockStageData.Add(new StageData(spawnMap, i * 15));
			}
		}
	}
	
	/// <summary>
	/// Wraps the chest enemy name in a single TutorialStageData.
	/// </summary>
	private static void createTutorialStages() {
		string dummy1 = "chest";

		tutorialStages.Add(new TutorialStageData(dummy1));
	}
	
	private static void createBonusStages() {
		string bonusEnemyName = "chest";
		
		Dictionary<int, List<SpawnNode>> spawnMap = new Dictionary<int, List<SpawnNode>>();
		
		List<SpawnNode> randomSpawnList = new List<SpawnNode>();
		// Time 0 lets the chest spawn on the first frame after spawning begins.
		randomSpawnList.Add(new SpawnNode(bonusEnemyName, 0f)); // will spawn immediately
		
		spawnMap.Add(Stage.RANDOM_LANE_INDEX, randomSpawnList);
		mockBonusStageData.Add(new BonusStageData(spawnMap));

	}

	private static void fiftyStages() {
		string[] enemyTypes = new string[] {"skeleton", "zombie", "ogre", "cyclops", "smallblob", "mediumblob", "largeblob"};
		int[][] probs = new int[][] {
			new int[] {100, 0, 0, 0, 0, 0, 0},
			new int[] { 55, 20,  0,  0,  25,  0, 0},
			new int[] { 25, 25, 25,  0,  0,  25, 0}, // corresponds to sample A in spread sheet
			new int[] {  5, 10, 25, 10,  0,  25, 25}, // sample B type b
			new int[] {  0, 10, 25,  0, 15,  25, 25} // sample B type a
		};

		for(int lvl = 1; lvl <= 50; lvl ++) {
			Dictionary<int, List<SpawnNode>> spawnMap = new Dictionary<int, List<SpawnNode>>();
			List<SpawnNode> spawnList = new List<SpawnNode>();
			for(int i = 0; i < lvl; i ++) {
				// Stage lvl gets lvl spawns on the random lane, at random times between 0 and lvl.
				float time = UnityEngine.Random.Range(0f, (float) lvl);
				Debug.Log("level: " + lvl + " time: " + time);
				// The weight row changes every ten stages: stages 1 to 10 use the first row, and
				// 41 to 50 use the fifth.
				spawnList.Add(new SpawnNode(getValWithProbabilities(enemyTypes, probs[(lvl - 1)/10]), time));
			}
			spawnList.Sort((nodeA, nodeB) => nodeA.getTime().CompareTo(nodeB.getTime()));
			spawnMap.Add(Stage.RANDOM_LANE_INDEX, spawnList);
			// Reward gold equals the stage number.
			mockStageData.Add(new StageData(spawnMap, lvl));
		}
	}

	/// <summary>
	/// Picks one value by integer percent weights, which must sum to 100 or it throws. A roll of 0
	/// to 99 is matched against running ranges: weights 55, 20, 0, 0, 25 give skeleton for 0 to 54,
	/// zombie for 55 to 74 and smallblob for 75 to 99. Zero weights never match.
	/// </summary>
	private static string getValWithProbabilities(string[] vals, int[] chancesPerVal) {
		int sum = 0;
		foreach(int x in chancesPerVal) {
			sum += x;
		}
		if(sum != 100) {
			throw new System.Exception("Probabilities do not add up to 100%!");
		}

		int val = UnityEngine.Random.Range(0, 100);
		int lowerBound = 0;
		int i = 0;
		foreach(int chance in chancesPerVal) {
			if(val < lowerBound + chance && val >= lowerBound) {
				return vals[i];
			}
			i ++;
			lowerBound += chance;
		}
		// something went wrong...
		string debug = "[ ";
		// Builds a list of the weights for the exception message when no range matched the roll.
		foreach(int chance in chancesPerVal) {
			debug += chance;
			debug += ", ";
		}
		debug += "]";
		throw new System.Exception("stage generator screwed up! val: " + val + " probs: " + debug);
	}

	public static StageData getStageDataForLevel(int levelNum) {
		// levelNum is one-based, so level 1 reads the first stage loaded.
		return mockStageData[levelNum - 1];
	}
	
	public static BonusStageData getBonusStageData() {
		return mockBonusStageData[0];
	}
	
	public static int getNumStages() {
		return mockStageData.Count;
	}
	
	/// <summary>
	/// Returns the same count as getNumStages, since stage numbers run from 1 to the count.
	/// </summary>
	public static int getLastStageNum() {
		return mockStageData.Count;
	}
}
