/*
 * Shows the Button sprite while zero cooldown is on and Dark otherwise. Update is public so the
 * toggle button can refresh the sprite immediately.
 */
using UnityEngine;

public class ZeroCDRadio : MonoBehaviour
{
    private UISprite sprite;

    // Use this for initialization
    void Awake() 
    {
        sprite = GetComponent<UISprite>();
    }

    void Start () 
    {
    }

    public void Update ()
    {
        sprite.spriteName = GameManager.debugMode.ZeroCoolDown ? "Button" : "Dark";
    }
}
