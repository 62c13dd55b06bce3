// Stand-in for NGUI (UIFollowTarget and the UnitHUD example: keep a UI object over a game-world target): own small code, not the plugin.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	public Camera gameCamera;
	public Camera uiCamera;
	public bool disableIfInvisible = true;
	int visible = -1;

	void LateUpdate()
	{
		if (!target) return;
		if (!gameCamera) gameCamera = Camera.main;
		if (!uiCamera) uiCamera = UICamera.currentCamera;
		if (!gameCamera || !uiCamera) return;
		Vector3 screen = target.position - gameCamera.transform.position;
		bool isVisible = !disableIfInvisible || (screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height);
		if (isVisible) UnitHUD.Place(transform, target, gameCamera, uiCamera);
		int v = isVisible ? 1 : 0;
		if (v != visible)
		{
			visible = v;
			foreach (Transform child in transform) child.gameObject.SetActive(isVisible);
		}
	}
}

public class UnitHUD : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		Camera game = Camera.main, ui = UICamera.currentCamera;
		if (target && game && ui) Place(transform, target, game, ui);
	}

	// World = screen + camera position (2D Toolkit style cameras): the target as seen through the game camera,
	// put at the same screen spot under the UI camera. The follower keeps its own z.
	public static void Place(Transform t, Transform target, Camera gameCamera, Camera uiCamera)
	{
		Vector3 p = target.position - gameCamera.transform.position + uiCamera.transform.position;
		p.z = t.position.z;
		t.position = p;
	}
}
