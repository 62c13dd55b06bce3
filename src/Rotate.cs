/*
 * Spins the object about axis at rate degrees per second, forever when time is 0, otherwise until
 * time seconds after Awake, when it snaps back to the rotation it started with.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{

    public Vector3 axis;
    public float rate;
    public float time;
    private float timeToStop;

    private Quaternion ogRotation;

    // Use this for initialization
    void Awake()
    {   
        timeToStop = time + Time.time;
        this.ogRotation = transform.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (time == 0)
        {
            transform.Rotate(axis * Time.deltaTime * rate);
        }
        else if (Time.time >= timeToStop)
            transform.localRotation = ogRotation;
        else
        {
            transform.Rotate(axis * Time.deltaTime * rate);
        }
    }
}
