/*
 * Emits GroundFrost particles along the left, right and top edges in up to ten layers, each one
 * delay apart and 50 units further inward, and returns the object to its pool 10 seconds after
 * each enable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GroundFrostFromEdges : MonoBehaviour {
	public GameObject groundFrostPrefab;
	
	public float rightEdgeX;
	public float topEdgeY;
	
	public float growthRateInSecs = 1f;
	public float leftEdgeX = -150;
	public float spacing = 10;
	public float spawnCount = 1000;
	public float frostParticleSpeed = 20;
	private PooledGameObject pGO;
	private List<GameObject> groundFrosts = new List<GameObject>();
	private int snowLayerCount = 0;
	private float particleSize = 250;
	
	// This object emits snow from the top and the sides
	// Then it returns itself to the pool to simulate the world slowly covering with snow
	private enum Edges
	{
		LEFT,
		RIGHT,
		TOP,
	};
		
	
	
	void Awake()
	{
		pGO = GetComponent<PooledGameObject>();
	}
	
	void ReturnMeToPool()
	{
		pGO.ReturnToPool ();
	}
	
	void OnEnable()
	{
		snowLayerCount = 0;
		StartCoroutine(addFrostAfterDelay(growthRateInSecs));
		Invoke("ReturnMeToPool", 10);
	}
	
	IEnumerator addFrostAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		float count = 0;
		// All rows of a layer emit in one frame; with spawnCount 1000 and spacing 10, count runs 0
		// to 1001, placing 1002 particles per edge from 0 to 10010.
		while (count < spawnCount+2)
		{
			foreach (Edges edge in System.Enum.GetValues(typeof(Edges)))
			{
				Vector3 spawnPos = Vector3.zero;
				Vector3 particleVelocity = Vector3.zero;
				switch (edge)			// Set where to spawn depending on the edge we're spawning at
				{
					case Edges.TOP:
						// Each layer starts 50 units lower, so y is 980 for layer 0 and 930 for
						// layer 1.
						spawnPos = new Vector3(count*spacing, 980 - snowLayerCount*50, 2251);
						particleVelocity = new Vector3(0, -frostParticleSpeed, 0);
						break;
					case Edges.LEFT:
						spawnPos = new Vector3(snowLayerCount*50, count*spacing, 2251);
						particleVelocity = new Vector3(frostParticleSpeed, 0, 0);
						break;
					case Edges.RIGHT:
						spawnPos = new Vector3(640-snowLayerCount*50, count*spacing, 2251);
						particleVelocity = new Vector3(-frostParticleSpeed, 0, 0);
						break;
				}
				// One random value offsets all three axes, so jitter runs along the diagonal;
				// lifetime is 6 minus layer times growthRateInSecs, giving 6, 5, 4 seconds for the
				// first layers at the default rate.
				SharedParticles.GroundFrost.ParticleEmitter.Emit(spawnPos + Vector3.one*Random.Range(-100f,100f), particleVelocity, particleSize
				, 6f - snowLayerCount * growthRateInSecs, Color.white, 10, 10);
				
				
			}
			count++;
		}
		snowLayerCount++;
		if (snowLayerCount < 10)
		{
			StartCoroutine(addFrostAfterDelay(growthRateInSecs));
		}
	}
}
