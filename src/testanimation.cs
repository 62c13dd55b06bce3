using UnityEngine;

public class testanimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		animation["hurt"].layer = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.A)){
			animation.CrossFade("hurt");
		}
		else{
			animation.CrossFade("Walk");
		}
	}
}
