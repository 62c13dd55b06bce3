/*
 * Opens an Android market search URL when this object receives OnClick.
 */
using UnityEngine;

public class DeveloperPageButton : MonoBehaviour
{
	void OnClick()
	{
        Application.OpenURL("market://search?q=com.GarneRia");
    }
	
	
}
