using UnityEngine;

//class that simplifies z sorting, though you could still mess it up easily
//e.g. two things on the same plane have to be sorted hierarchically so that the other is always on top
//an object put on the same layer afterward will be in front, which is potentially annoying because you don't know at compile time
//also
//this can be confusing if z is "behind"
[ExecuteInEditMode]
public class ZLayer : MonoBehaviour 
{
    public float READONLY_actualZPosition;
    public ZLayers zlayer;
    public float offset;
    public bool throwIfLayerChanges;

    float zposition;
    private Transform _transform;
	
    void Awake()
    {
        _transform = transform;
        
    }
    
    
	// Use this for initialization
	void Start () 
    {
        zposition = (int)zlayer + offset;
        READONLY_actualZPosition = zposition;
        _transform.position = new Vector3(_transform.position.x, _transform.position.y, zposition);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        _transform.position = new Vector3(_transform.position.x, _transform.position.y, zposition);
    }
}
