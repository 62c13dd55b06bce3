/*
 * Puts one random entry from tips on this object's UILabel at start.
 */
using UnityEngine;

public class JustTheTip : MonoBehaviour
{
    public string[] tips;

	// Use this for initialization
	void Start ()
    {
        GetComponent<UILabel>().text = tips[Random.Range(0, tips.Length)];
	}
}
