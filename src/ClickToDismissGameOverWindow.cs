using UnityEngine;

public class ClickToDismissGameOverWindow : MonoBehaviour
{
    private bool dismissed = false;
    
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetMouseButtonDown( 0 ))
        {
            dismissed = true;
        }
        if(dismissed)
        {
            transform.position += Vector3.left * 100f;
        }
	}
    
    void OnBecameInvisible()
    {
        GameObject.Destroy( gameObject );
    }
}
