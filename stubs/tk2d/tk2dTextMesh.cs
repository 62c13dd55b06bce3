// Stand-in for 2D Toolkit (tk2dTextMesh, tk2dButton, tk2dCameraAnchor: text, clicks forwarded to a target): own small code, not the plugin.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int maxChars = 16;
	public string renderedText = "";	// what the mesh shows: the text as of the last Commit, cut to maxChars

	public void Commit() { string t = text ?? ""; renderedText = t.Length > maxChars ? t.Substring(0, maxChars) : t; }
}

public class tk2dButton : MonoBehaviour
{
	public Camera viewCamera;
	public string buttonDownSprite = "button_down";
	public string buttonUpSprite = "button_up";
	public string buttonPressedSprite = "button_up";
	public GameObject targetObject;
	public string messageName = "";

	// The host's click reaches the button as OnClick; a disabled button ignores it, as it would stop polling input.
	void OnClick()
	{
		if (!enabled || !targetObject || string.IsNullOrEmpty(messageName)) return;
		targetObject.SendMessage(messageName, SendMessageOptions.DontRequireReceiver);
	}
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public enum Anchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public Anchor anchor;
	public Vector2 offset = Vector2.zero;
	public Camera tk2dCamera;
}
