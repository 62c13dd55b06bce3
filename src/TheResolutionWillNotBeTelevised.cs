/*
 * A component whose only callback, Awake, performs no work.
 */
using UnityEngine;

public class TheResolutionWillNotBeTelevised : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	
}
