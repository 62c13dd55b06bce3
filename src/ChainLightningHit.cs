using UnityEngine;

public class ChainLightningHit : MonoBehaviour
{
	public float killDelay = 1f;
	void Start ()
	{
		Destroy(this, killDelay);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
