using UnityEngine;

public abstract class HPControllerBase : MonoBehaviour {
	public float maxHP = 3;

	private float currentHP;
	
	// Use this for initialization
	void Start () {
		currentHP = maxHP;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void takeDamage(float amount)
	{
		currentHP -= amount;
		
		if (currentHP <= 0)
		{
			currentHP = 0;
			die(); 			// handles die() without referencing the type of enemy
		}
	}
	
	public float getHP()
	{
		return currentHP;
	}
		
	public abstract void die();
}
