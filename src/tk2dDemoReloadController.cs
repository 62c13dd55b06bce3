/*
 * Reload restarts the scene by loading the currently loaded level index again, which rebuilds
 * every scene object.
 */
using UnityEngine;

/// <summary>
/// Simple class which reloads the current level.
/// </summary>
[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour 
{
    void Reload()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
