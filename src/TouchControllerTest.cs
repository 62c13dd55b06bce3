/*
 * Test touchable with a 100-unit radius around its position that prints the phase of each touch it
 * receives. It registers in Start and unregisters when destroyed.
 */
using UnityEngine;

public class TouchControllerTest : MonoBehaviour, ITouchable
{
	void Start()
	{
		TouchController.Instance.register(this); 
	}
	
	void OnDestroy()
	{
		TouchController.Instance.unregister(this);
	}
	
	void Update()
	{
		
	}

	public Vector2 getPoint()
	{
		return(Vector2)transform.position;
	}

	public float getRadius()
	{
		return 100f;
	}

	public void onTouch (Vector2 worldPoint, TouchPhase phase)
	{
		MonoBehaviour.print("DO WORK! phase: " + phase);
	}
}
