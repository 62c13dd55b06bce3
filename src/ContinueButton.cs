/*
 * Keeps the continue button disabled and grey unless at least one of save slots 1 to 3 is valid.
 * Awake disables it first, then Start enables it on the first valid slot.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour
{
	public GameObject loadLevelNumGO;
	public UILabel newLevelNumText;
	
	private tk2dButton button;
	
	void Awake()
	{
		button = GetComponent<tk2dButton>();
		button.enabled = false;
		button.gameObject.GetComponent<tk2dSprite>().color = Color.gray;
	}

	void Start ()
	{
		for(int i = 1; i<=3; i++)
		{
			if(PlayerPrefsManager.isSaveValid(i))
			{
				button.enabled = true;
				button.gameObject.GetComponent<tk2dSprite>().color = Color.white;
				break;
			}
		}
	}
}
