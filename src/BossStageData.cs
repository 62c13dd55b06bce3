/*
 * Holds a boss's short name, which loads its prefab from Resources under Prefabs/Bosses, and a
 * longer display name for the same boss.
 */
using UnityEngine;

public class BossStageData {
	
	private string _bossName;
	private string _fullBossName;
	
	public BossStageData(string bossName, string fullBossName) {
		_bossName = bossName;
		_fullBossName = fullBossName;
	}
	
	public string bossName {
		get {
			return _bossName;
		}
	}
	
	public string fullBossName {
		get {
			return _fullBossName;
		}
	}
	
	public GameObject getBossPrefab() {
		return Resources.Load("Prefabs/Bosses/" + _bossName) as GameObject;
	}
		
}
