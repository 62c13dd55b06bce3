/*
 * Starts one iTween rotation toward the set Euler rotation when the object starts; once a
 * non-looping tween finishes, Complete restores the starting rotation and removes this component.
 */
using UnityEngine;

public class RotateTween : MonoBehaviour {
	
	public iTween.LoopType loopType;
	public iTween.EaseType easeType;
	public Vector3 rotation;
	public float time;
	
	/// <summary>
	/// Kept so Complete can undo the tween.
	/// </summary>
	Quaternion originalRotation;
	// Use this for initialization
	void Start () {
		originalRotation = transform.rotation;
		
		iTween.RotateTo(this.gameObject, 
						iTween.Hash(
							"rotation", rotation,
							"time", time,
							"easetype", easeType,
							"looptype", loopType,
							"oncompletetarget",this.gameObject,
							"oncomplete", "Complete"
						));
	}
	
	
	void Complete () {
		if(loopType == iTween.LoopType.none){
			transform.rotation = originalRotation;
			Destroy(this);
		}
	}
	
}
