/*
 * Short-lived area that records enemies entering its trigger during the first 0.1 seconds after
 * Start. It destroys itself after duration seconds and clears that list on destruction.
 */
using System.Collections;
using UnityEngine;

public class StunSplash : MonoBehaviour
{
	ArrayList affectedEnemies = new ArrayList();
	
	public float duration = 2.0f;
	float startTime;
	
	float collideWithinTime = 0.1f;
	
	void Start () 
	{
		
		startTime = Time.time;
	}
	
	void Update () 
	{
		if(Time.time - startTime > duration)
		{
			Destroy(gameObject);
		}
		
		if(affectedEnemies.Count > 0)
		{
			foreach(GameObject enemy in affectedEnemies)
			{
				if(enemy){
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Enemies that enter later than collideWithinTime after Start are ignored.
		if(other.tag == "Enemy" && Time.time - startTime < collideWithinTime)
		{
			affectedEnemies.Add(other.gameObject);
		}
	}
	
	void OnDestroy()
	{
		foreach(GameObject enemy in affectedEnemies)
		{
			if(enemy)
			{
			}
		}
		affectedEnemies.Clear();
	}
}
