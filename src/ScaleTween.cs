/*
 * Waits delay seconds, then tweens the local scale to scale with iTween; a non-looping tween ends
 * in Complete, which puts the starting scale back and removes this component.
 */
using UnityEngine;

public class ScaleTween : MonoBehaviour {
	
	public iTween.LoopType loopType;
	public iTween.EaseType easeType;
	public Vector3 scale;
	public float time;
	public float delay;
	
	Vector3 originalScale;
	// Use this for initialization
	void Start () {
		// Captured before the delay so Complete restores the size the object had at start.
		originalScale = transform.localScale;
		
		Invoke("DoEet", delay);
	}
	void DoEet () {
		iTween.ScaleTo(this.gameObject, 
						iTween.Hash(
							"scale", scale,
							"time", time,
							"easetype", easeType,
							"looptype", loopType,
							"oncompletetarget",this.gameObject,
							"oncomplete", "Complete"
						));
	}
	
	void Complete () {
		if(loopType == iTween.LoopType.none){
			transform.localScale = originalScale;
			Destroy(this);
		}
	}
	
}
