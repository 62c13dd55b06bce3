/*
 * Each time the object is enabled, sets its UISprite to the defeated-boss portrait for the current
 * chapter, 1 to 4; any other chapter leaves the sprite unchanged.
 */
using UnityEngine;

public class BeatenPortraitPicker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable()
	{
		
		UISprite renderer = GetComponent<UISprite> ();
		switch(StageManager.getChapterNumber())
		{
		case 1:
			renderer.spriteName="beaten_skeleton_king";
			break;
		case 2:
			renderer.spriteName="beaten_zed";
			break;
		case 3:
			renderer.spriteName="beaten_blob";
			break;
		case 4:
			renderer.spriteName="beaten_cyclops";
			break;
		}
	}
}
