/*
 * Holds one dummy enemy name and loads the matching prefab from Resources under Prefabs/Enemies.
 */
using UnityEngine;

public class TutorialStageData
{
	private string _dummyEnemyName;

	public TutorialStageData (string name)
	{
		_dummyEnemyName = name;
	}

	public string dummyEnemyName
	{
		get {
			return _dummyEnemyName;
		}
	}

	public GameObject getDummyPrefab()
	{
		return Resources.Load("Prefabs/Enemies/" + _dummyEnemyName) as GameObject;
	}

}
