/*
 * Plays TapSecond from Awake; whenever the object is enabled, it stops the clip and starts it
 * again from scratch.
 */
using UnityEngine;
using SmoothMoves;

public class TapHandSecond : MonoBehaviour {
	
	BoneAnimation ba;

	// Use this for initialization
	void Awake () {
		ba = gameObject.GetComponent<BoneAnimation>();
		ba.Play("TapSecond");	
	}
	
	void OnDisable()
	{
		ba.Stop();
	}
	
	void OnEnable()
	{
		ba.Stop();
		ba.Play("TapSecond");
	}
	
}
