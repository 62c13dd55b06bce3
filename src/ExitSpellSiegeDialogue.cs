/*
 * A component whose Start and Update bodies are empty, so it adds no behavior.
 */
using UnityEngine;

public class ExitSpellSiegeDialogue : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

}
