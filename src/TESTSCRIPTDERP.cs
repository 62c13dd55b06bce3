/*
 * Logs the texture name of every item in ItemDefinitions.allItemsArray once at Start.
 */
using UnityEngine;

public class TESTSCRIPTDERP : MonoBehaviour
{
	void Start()
	{
		foreach( Item item in ItemDefinitions.allItemsArray)
		{
			Debug.Log(item.getTextureName());
		}
	}
	
	void Update()
	{
		
	}
}
