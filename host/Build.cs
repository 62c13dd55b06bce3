// The host's shorthand for building scene objects and prefabs in code: plain objects, labels and
// buttons with blank placeholder art (a sprite name or id stands for the picture).
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Load(string path)
	{
		return Resources.Load(path) as GameObject;
	}

	public static UILabel Label(GameObject parent, string name, string text, float x = 0, float y = 0)
	{
		UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static UISprite Sprite(GameObject parent, string name, string spriteName, float x = 0, float y = 0)
	{
		UISprite sprite = Obj(name, parent, x, y).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static tk2dTextMesh Text(GameObject parent, string name, string text, float x = 0, float y = 0)
	{
		tk2dTextMesh mesh = Obj(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		mesh.Commit();
		return mesh;
	}

	public static BoxCollider Box(GameObject go, float width, float height, float depth = 10)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		return box;
	}

	// An NGUI button: a collider and a UIButtonMessage that sends function to target on a click.
	public static GameObject Button(GameObject parent, string name, string caption, GameObject target, string function, float x = 0, float y = 0)
	{
		GameObject go = Pressable(parent, name, caption, false, x, y);
		if (target != null || function != null)
		{
			UIButtonMessage message = go.AddComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = function;
		}
		return go;
	}

	// A 2D Toolkit button: a sprite, a collider and a tk2dButton that sends message to target.
	public static GameObject Tk2dButton(GameObject parent, string name, string caption, GameObject target, string message, float x = 0, float y = 0)
	{
		GameObject go = Pressable(parent, name, caption, true, x, y);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return go;
	}

	// What both kinds of button share: the collider, the sprite and the caption of their kit.
	static GameObject Pressable(GameObject parent, string name, string caption, bool tk2d, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y);
		Box(go, 200, 60);
		if (tk2d)
		{
			go.AddComponent<tk2dSprite>();
			if (caption != null)
				Text(go, "Text", caption);
		}
		else
		{
			go.AddComponent<UISprite>().spriteName = "button";
			if (caption != null)
				Label(go, "Label", caption);
		}
		return go;
	}
}
