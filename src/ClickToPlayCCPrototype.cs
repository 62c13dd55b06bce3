/*
 * Loads scene levelNum when the player clicks within clickRadius world units of this object,
 * measuring distance in x and y only.
 */
using UnityEngine;

public class ClickToPlayCCPrototype : MonoBehaviour
{
    public float clickRadius = 50f;
    public int levelNum = 3;
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		if(Input.GetMouseButtonDown(0))
        {
            Vector2 mouseWorldPos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
            if(Vector2.Distance(mouseWorldPos, transform.position) <= clickRadius)
            {
                Application.LoadLevel(levelNum);
            }
        }
    }
}
