/*
 * Rocks the object endlessly between -axisAngle and +axisAngle. Each iTween rotation's oncomplete
 * starts the opposite rotation, beginning leftward at Start.
 */
using UnityEngine;

public class Wobble : MonoBehaviour {
    public Vector3 axisAngle;
    public float time;
    public iTween.EaseType easeType;

    void Start()
    {
        RotateLeft();
    }

    void RotateLeft()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", axisAngle * -1, "time", time, "oncomplete", "RotateRight"));
    }

    void RotateRight()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", axisAngle, "time", time, "oncomplete", "RotateLeft"));
    }
}
