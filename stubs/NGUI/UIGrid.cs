// Stand-in for NGUI (UIGrid, UIAnchor, UISlider: grid layout, the anchor as a marker, slider value): own small code, not the plugin.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start() { Reposition(); }

	// The active children in one line from the local origin: along x (Horizontal) or down y (Vertical).
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t || !t.gameObject.activeSelf) continue;
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * i, 0f, depth)
				: new Vector3(0f, -cellHeight * i, depth);
			i++;
		}
	}
}

public class UIAnchor : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	float rawValue = 1f;

	// 0..1
	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}
