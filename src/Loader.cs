/*
 * Splash screen that survives scene loads. Two seconds after Start it begins loading scene 1
 * additively. Once loading ends, it lowers each sprite's alpha by one per second, then deactivates
 * itself.
 */
using UnityEngine;

public class Loader : MonoBehaviour 
{
    public UISprite[] destroyMeAfterLoad;

    bool begun;

	// Use this for initialization
	void Start () 
	{
        DontDestroyOnLoad(gameObject);

        Invoke("begin", 2f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if(begun && !Application.isLoadingLevel)
        {
            float frontSpriteAlpha = 1.0f;
            foreach(UISprite sprite in destroyMeAfterLoad)
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - 1.0f * Time.deltaTime);
                // Only the last listed sprite's alpha decides when to deactivate. With an empty
                // array this stays 1, so the object never deactivates.
                frontSpriteAlpha = sprite.color.a;
            }

            if(frontSpriteAlpha <= 0.0f)
            {
                gameObject.SetActive(false);        
            }
        }
	}

    // After 2 seconds, go to the next scene
    void begin()
    {
        Application.LoadLevelAdditive(1);
        begun = true;
    }
}
