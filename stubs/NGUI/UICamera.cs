// Stand-in for NGUI (UICamera: event camera, host clicks sent as OnPress/OnClick): own small code, not the plugin.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> all = new List<UICamera>();
	static Camera current;

	// The camera of the last event; before any event, the first live UI camera (as NGUI's first Update sets it).
	public static Camera currentCamera
	{
		get
		{
			if (current) return current;
			foreach (UICamera c in all) if (c && c.enabled) { Camera cam = c.GetComponent<Camera>(); if (cam) return cam; }
			GameObject tagged = GameObject.FindGameObjectWithTag("UICamera");
			return tagged ? tagged.GetComponent<Camera>() : null;
		}
	}

	void Awake() { if (!all.Contains(this)) all.Add(this); }
	void OnDestroy() { all.Remove(this); }

	// Every camera here draws every layer: the first live UI camera.
	public static UICamera FindCameraForLayer(int layer)
	{
		foreach (UICamera c in all)
			if (c && c.gameObject.activeInHierarchy && c.GetComponent<Camera>()) return c;
		return null;
	}

	// Host side: a player's tap on the object go.
	public static void HostClick(GameObject go)
	{
		if (!go) return;
		UICamera ui = FindCameraForLayer(go.layer);
		if (ui) current = ui.GetComponent<Camera>();
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
