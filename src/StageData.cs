using UnityEngine;
using System.Collections.Generic;

/**
 * This class creates the instance for a StageData object,
 * which contains how many enemies there are and when, what kind of enemies, etc.
 * read from Data about the stage.
 */
public class StageData {

	// mapping from spawn points to a list that holds all the spawn nodes in it
	private Dictionary<int, List<SpawnNode>> spawnPointToSpawnNodeDict; 

	private string rewardItemName = null; // Bonus Stage Only
	private int rewardGold;

	public StageData(Dictionary<int, List<SpawnNode>> spawnPointToSpawnNodeDict,
	                 int rewardGoldCount = 0, string rewardItemName = null) {
		this.spawnPointToSpawnNodeDict = spawnPointToSpawnNodeDict;
		this.rewardItemName = rewardItemName;
		this.rewardGold = rewardGoldCount;
	}

	public int getRewardGold() {
		return this.rewardGold;
	}

	public string getRewardItemName() {
		return this.rewardItemName;
	}

	public Dictionary<int, List<SpawnNode>> getSpawnPointToSpawnNodeDict {
		get {
			return this.spawnPointToSpawnNodeDict;
		}
	}
	
	// Returns all the spawn points that have enemies spawning from these points
	public List<int> getSpawnPoints() {
		return new List<int>(this.spawnPointToSpawnNodeDict.Keys);
	}

	// Returns the spawn nodes for the given spawn point
	public List<SpawnNode> getSpawnNodesForSpawnPoint(int spawnPoint) {
		List<SpawnNode> spawnNodes = new List<SpawnNode>();
		return this.spawnPointToSpawnNodeDict.TryGetValue(spawnPoint, out spawnNodes) ? spawnNodes : null;
	}

	// Returns total number of spawns from all spawn points
	public int getNumSpawns() {
		int numSpawns = 0;
		foreach(List<SpawnNode> nodeList in this.spawnPointToSpawnNodeDict.Values) {
			numSpawns += nodeList.Count;
		}
		return numSpawns;
	}

	// Returns total number of spawns from all spawn points including sub enemies
	public int getNumSpawnsIncludingSubs() {
		int numSpawns = 0;
		foreach(List<SpawnNode> nodeList in this.spawnPointToSpawnNodeDict.Values) {
			foreach(SpawnNode spawnNode in nodeList) {
				// increment for sub enemies
				switch(spawnNode.getEnemyName()) {
					case "mediumblob": 
						numSpawns += 3;
						continue;
					case "largeblob":
						numSpawns += 7;
						continue;
				}
				numSpawns += 1;
			}
		}
		return numSpawns;
	}
}
