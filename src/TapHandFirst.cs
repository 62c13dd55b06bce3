/*
 * Caches the BoneAnimation in Awake, then asks it to play TapFirst on every frame.
 */
using UnityEngine;
using SmoothMoves;

public class TapHandFirst : MonoBehaviour {
	
	BoneAnimation ba;

	// Use this for initialization
	void Awake () 
	{
		ba = gameObject.GetComponent<BoneAnimation>();	
	}
	
	// Update is called once per frame
	void Update () {
		ba.Play("TapFirst");
	}
}
