// Stand-in for 2D Toolkit (tk2dTextMesh, tk2dButton, tk2dCameraAnchor: text, clicks forwarded to a target): own small code, not the plugin.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public string shownText = "";	// what the mesh shows: the text as of the last Commit
	public Color color = Color.white;

	public void Commit() { shownText = text; }
}

public class tk2dButton : MonoBehaviour
{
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
}
