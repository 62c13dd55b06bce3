/*
 * Shows stun stars over an enemy while it is stunned. The parent object must carry an
 * EnemyBehavior. The stars are created once as a child and toggled on or off every frame.
 */
using UnityEngine;

public class ConditionAnimation : MonoBehaviour 
{
	public GameObject stunStars;
	private EnemyBehavior eb;
	GameObject stunStarObject;
	
	void Start ()
	{
		eb = transform.parent.gameObject.GetComponent<EnemyBehavior>();
		
		stunStarObject = Instantiate(stunStars, transform.position, Quaternion.Euler(0, 180, 0)) as GameObject; 
		stunStarObject.transform.parent = gameObject.transform;
	}
	
	void Update ()
	{
		if(eb.stunned())
		{
			stunStarObject.SetActive(true);
		}
		else
		{	
			stunStarObject.SetActive(false);
		}
	}
}
