using UnityEngine;
using System.Collections.Generic;

/**
 * This class creates the instance for a BonusStageData object,
 * which contains how many enemies there are and when, what kind of enemies, etc.
 * read from Data about the stage.
 */
public class BonusStageData {
	
	// mapping from spawn points to a list that holds all the spawn nodes in it
	private Dictionary<int, List<SpawnNode>> spawnPointToSpawnNodeDict;
	
	public BonusStageData(Dictionary<int, List<SpawnNode>> spawnPointToSpawnNodeDict) {
		this.spawnPointToSpawnNodeDict = spawnPointToSpawnNodeDict;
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
}
