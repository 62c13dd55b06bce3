/*
 * Holds a header label reference; its Start callback performs no work.
 */
using UnityEngine;
public class VictoryScreen : MonoBehaviour {
    public UILabel headerText;

    // Use this for initialization
	void Start ()
    {
	}
}
