using UnityEngine;

public class AndroidButtonHandler : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
	}
	
}
