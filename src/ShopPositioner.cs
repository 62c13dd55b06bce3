/*
 * On wake, points this object's UIFollowTarget at the object tagged ShopTarget, seen through the
 * main camera and drawn by the UICamera-tagged camera.
 */
using UnityEngine;

public class ShopPositioner : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		UIFollowTarget followTarget = GetComponent<UIFollowTarget>();
		followTarget.target = GameObject.FindGameObjectWithTag("ShopTarget").transform;
		followTarget.gameCamera = Camera.main;
		followTarget.uiCamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
	}
}
