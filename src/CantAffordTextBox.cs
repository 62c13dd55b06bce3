using UnityEngine;

public class CantAffordTextBox : MonoBehaviour {

	private float activeTime;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0) || Input.GetKeyDown (KeyCode.Escape)) {
			Destroy(this.gameObject);
		}
	}
}
