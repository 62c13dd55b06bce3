using UnityEngine;

// The game's shared colour scheme: the rainbow that crits, the crosshair's sweet spot, level
// announcements and screen transitions pick their colours from.
public class Motif : MonoBehaviour
{
	private static Motif _instance;
	public static Motif instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("Motif").AddComponent<Motif>();
			}
			return _instance;
		}
	}
	
	public Color[] RainbowColors = new Color[]
	{
		new Color(1f, 0f, 0f, 1f),
		new Color(1f, 0.5f, 0f, 1f),
		new Color(1f, 1f, 0f, 1f),
		new Color(0f, 1f, 0f, 1f),
		new Color(0f, 0.5f, 1f, 1f),
		new Color(0.3f, 0f, 0.5f, 1f),
		new Color(0.6f, 0f, 1f, 1f)
	};
	
	void Awake()
	{
		_instance = this;
	}
}
