using UnityEngine;

/// <summary>
/// Add an instance of a heads-up display above the specified GameObject.
/// </summary>

[AddComponentMenu("NGUI/Examples/Add Unit HUD")]
public class AddUnitHUD : MonoBehaviour
{
	public GameObject prefab;

	void Start ()
	{
		if (prefab != null)
		{
			UICamera cam = UICamera.FindCameraForLayer(prefab.layer);

			if (cam != null)
			{
				GameObject go = cam.gameObject;
				UIAnchor anchor = go.GetComponent<UIAnchor>();
				if (anchor != null) go = anchor.gameObject;

				// Create the unit HUD from the prefab
				GameObject child = Instantiate(prefab) as GameObject;
				Transform t = child.transform;
				t.parent = go.transform;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;

				// Pass it the target parameter
				UnitHUD hud = child.GetComponent<UnitHUD>();
				if (hud != null) hud.target = transform;
			}
			else
			{
				Debug.LogWarning("No camera found for layer " + LayerMask.LayerToName(prefab.layer), gameObject);
			}
		}
		Destroy(this); 
	}
}
