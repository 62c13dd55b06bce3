/*
 * Runs a bonus stage in which four rows of chests slide from a start point toward an end point and
 * wrap back, with the cannon locked for the first five seconds. Start reads both anchor positions,
 * then builds each tier, which also fills startPoints and endPoints; updateChests reads those
 * arrays, so every tier must be created before the first Update. Each higher row sits 150 units
 * up, moves faster and drops more coins.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusStage5 : BonusStage
{
	/// <summary>
	/// Units per second, indexed by tier; tier 3 is 2.5 times as fast as tier 0.
	/// </summary>
	private float[] tierSpeeds = { 100, 150, 200, 250 };
	
	private Vector2 startPoint;
	private Vector2 endPoint;
	private Vector2[] startPoints = new Vector2[4];
	private Vector2[] endPoints = new Vector2[4];
	private GameObject chest;
		
	private List<GameObject> tier0Chests = new List<GameObject>();
	private List<GameObject> tier1Chests = new List<GameObject>();
	private List<GameObject> tier2Chests = new List<GameObject>();
	private List<GameObject> tier3Chests = new List<GameObject>();
	
	/// <summary>
	/// Seconds of delay; Start turns it into an absolute time by adding Time.time.
	/// </summary>
	private float timeStart = 5;

	void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		startPoint = (Vector2) GlobalConfig.getBonusSpawnPosition(3);
		endPoint = (Vector2) GlobalConfig.getBonusSpawnPosition(4);

		timeStart += Time.time;
		
		cannon.setEnabled(false);
		createTier0();
		createTier1();
		createTier2();
		createTier3();
	}

	void Update()
	{
		base.Update();

		cannon.setEnabled(Time.time > timeStart); // the round's start enabled it again after Start held it

		if(hasBegun)
		{
			numShots = cannon.getAmmoForBonusStage();
		}
		
		updateTier0();
		updateTier1();
		updateTier2();
		updateTier3();
	}
	
	/// <summary>
	/// Chest i sits offsetX*i units left of the tier's start point. Count times spacing is 930 in
	/// every tier (6*155, 5*186, 3*310, 2*465), so each row spans the same length.
	/// </summary>
	private void createChests(int tier, int numChests, float offsetX, float offsetY, List<GameObject> list, int goldValue)
	{
		startPoints[tier] = new Vector2(startPoint.x, startPoint.y + offsetY);
		endPoints[tier] = new Vector2(endPoint.x, endPoint.y + offsetY);
		
		for(int i = 0; i < numChests; i++)
		{
			Vector2 position = new Vector2
			(
				startPoints[tier].x - offsetX * i,
				startPoints[tier].y
			);
			
			chest = createChest(EnemyDefinitions.getEnemyByName("chest").getPrefab(), position, Quaternion.Euler(0, 0, 0));
			chest.transform.parent = gameObject.transform;
			
			chest.GetComponent<EnemyBehavior>().coinsToDrop = goldValue;
			
			list.Add(chest); 
		}
	}

	private void createTier0()
	{
		createChests(0, 6, 155f, 0f, tier0Chests, 20);
	}
	
	private void createTier1()
	{
		createChests(1, 5, 186f, 150f, tier1Chests, 50);
	}

	private void createTier2()
	{
		createChests(2, 3, 310f, 300f, tier2Chests, 200);
	}
	
	private void createTier3()
	{
		createChests(3, 2, 465f, 450f, tier3Chests, 500);
	}
	
	private void updateChests(int tier, List<GameObject> list)
	{
		foreach(GameObject go in list)
		{
			// Destroyed chests stay in the list and are skipped here.
			if(go != null)
			{
				// MoveTowards stops exactly on the end point, so the equality check below can send
				// the chest back to its tier's start point.
				go.transform.position = Vector2.MoveTowards(go.transform.position, endPoints[tier], tierSpeeds[tier] * Time.deltaTime);
				Vector2 currentPosition = new Vector2(go.transform.position.x, go.transform.position.y);
				
				if(currentPosition == endPoints[tier])
				{
					go.transform.position = startPoints[tier];
				}
			}
		}
	}
		
	private void updateTier0()
	{
		updateChests(0, tier0Chests);
	}
	
	private void updateTier1()
	{
		updateChests(1, tier1Chests);
	}
	
	private void updateTier2()
	{
		updateChests(2, tier2Chests);
	}
	
	private void updateTier3()
	{
		updateChests(3, tier3Chests);
	}
}
