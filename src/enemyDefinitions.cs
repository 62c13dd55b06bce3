/*
 * Builds a static table of enemy definitions the first time EnemyDefinitions is used. Each Enemy
 * loads its prefab from Resources and writes its move speed, hit points, scale and name onto that
 * prefab's EnemyBehavior component. getEnemyByName then looks an entry up by name in a dictionary
 * filled from both arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDefinitions
{
	private static Dictionary<string,Enemy> stringToEnemyDict;
	public static readonly Enemy[] allEnemiesArray;
	public static readonly Enemy[] otherArray;
	
	static EnemyDefinitions() 
	{
		stringToEnemyDict = new Dictionary<string, Enemy>();
		
		allEnemiesArray = new Enemy[]
		{
			new Enemy(name:"skeleton", moveSpeed:45.0f, hitPoints:50, scorePoints:100, scaleMultiplier:0.8f),
			new Enemy(name:"armorskeleton", moveSpeed:30.0f, hitPoints:100, scorePoints:100, scaleMultiplier:0.8f),
			new Enemy(name:"zombie", moveSpeed:30.0f, hitPoints:200, scorePoints:150, scaleMultiplier:0.7f),
			new Enemy(name:"ogre", moveSpeed:40.0f, hitPoints:400, scorePoints:250, scaleMultiplier:0.7f),
			new Enemy(name:"cyclops", moveSpeed:50.0f, hitPoints:600, scorePoints:400, scaleMultiplier:0.8f),
			new Enemy(name:"smallblob", moveSpeed:50.0f, hitPoints:50, scorePoints:50, scaleMultiplier:0.8f),
			new Enemy(name:"mediumblob", moveSpeed:50.0f, hitPoints:300, scorePoints:100, scaleMultiplier:0.8f),
			new Enemy(name:"largeblob", moveSpeed:40.0f, hitPoints:500, scorePoints:200, scaleMultiplier:0.65f),
			new Enemy(name:"darkwizardillusion", moveSpeed:0f, hitPoints:1, scorePoints:200)
		};
		
		otherArray = new Enemy[]
		{
			new Enemy(name:"chest", moveSpeed: 0.0f, hitPoints: 1, scorePoints: 0),
			new Enemy(name:"dummy", moveSpeed: 0.0f, hitPoints: 25, scorePoints: 0),
			new Enemy(name:"armordummy", moveSpeed: 0.0f, hitPoints: 50, scorePoints: 0)
		};
		
		// Dictionary.Add throws on a duplicate key, so no two entries across both arrays may share
		// a name.
		foreach (Enemy e in allEnemiesArray) {
			stringToEnemyDict.Add(e.getName(), e);
		}
		foreach (Enemy e in otherArray) {
			stringToEnemyDict.Add(e.getName(), e);
		}
	}
	
	public static Enemy getEnemyByName(string enemyName)
	{
		Enemy val;
		// An unknown name leaves val at its default, so callers get null rather than an exception.
		stringToEnemyDict.TryGetValue(enemyName, out val);
		return val;
	}
}

public class Enemy
{
	private string name;
	private string prefabName;
	private GameObject prefab;
	private float scaleMultiplier;

	private static string ENEMIES_PREFABS_PATH = "Prefabs/Enemies/";

	/// <summary>
	/// A negative moveSpeed or hitPoints leaves those prefab fields as they are, while
	/// scaleMultiplier and the name are written whatever is passed.
	/// </summary>
	public Enemy(string name, float moveSpeed = -1, int hitPoints = -1, int scorePoints = -1, 
	             string prefabName = null, float scaleMultiplier = 1.0f)
	{
		this.name = name;
		// prefabName defaults to name, so the skeleton definition loads Prefabs/Enemies/skeleton.
		this.prefabName = (prefabName == null) ? name : prefabName;

		this.prefab = loadEnemyPrefabByName(this.prefabName);
		
		this.scaleMultiplier = scaleMultiplier;

		/* Disregard the static values, if we have specified something. */
		EnemyBehavior enemyPrefabBehavior = this.prefab.GetComponent<EnemyBehavior> ();
		if (moveSpeed >= 0) {
			enemyPrefabBehavior.moveSpeed = moveSpeed;
			enemyPrefabBehavior.originalMoveSpeed = moveSpeed;
		}
		if (hitPoints >= 0) {
			enemyPrefabBehavior.hitPoints = hitPoints;
			// maxHP is set along with hitPoints because EnemyBehavior.Awake copies hitPoints into
			// maxHP only when maxHP is zero.
			enemyPrefabBehavior.maxHP = hitPoints;
		}
        enemyPrefabBehavior.scaleMultiplier = scaleMultiplier;

		/* Set the enemy name. */
		enemyPrefabBehavior.enemyName = name;
	}

	public float ScaleMultiplier {
		get { return scaleMultiplier; }
	}
	
	public string getName()
	{	
		return name;
	}

	public GameObject getPrefab()
	{
		return prefab;
	}
	
	private static GameObject loadEnemyPrefabByName(string enemy)
	{
		string completePath = ENEMIES_PREFABS_PATH + enemy;
		GameObject prefab = (GameObject) Resources.Load(completePath);
		
		if (prefab == null) {
			/* A missing prefab would cascade into the enemy spawner,
			 * so fail loudly instead. */
			throw new Exception("No prefab found under path: " + completePath);
		}
		EnemyBehavior eb = prefab.GetComponent<EnemyBehavior>();
		// This write runs before the constructor's moveSpeed override, so a definition with a
		// moveSpeed of 0 or more replaces it.
		eb.moveSpeed = 250;
		
		return prefab;
	}
}
