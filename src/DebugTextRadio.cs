/*
 * Shows the Button sprite while the debug text is on and Dark otherwise. Update is public so the
 * toggle button can refresh the sprite immediately.
 */
using UnityEngine;

public class DebugTextRadio : MonoBehaviour
{
    private UISprite sprite;

    void Awake() 
    {
        sprite = GetComponent<UISprite>();
    }

    public void Update ()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        sprite.spriteName = GameManager.debugMode.DebugText ? "Button" : "Dark";
    }
}
