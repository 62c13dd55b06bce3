/*
 * On Start, tweens the object up by yDelta over bobTime after delayTime, then ping-pongs back and
 * forth indefinitely.
 */
using UnityEngine;

public class Bob : MonoBehaviour {
	public float yDelta;
	public float bobTime;
	public float delayTime;

	public iTween.EaseType easeType;
	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash ("position", transform.position + Vector3.up * yDelta
		                                       , "time", bobTime
		                                       , "delay", delayTime
		                                       , "easetype", easeType
		                                       , "looptype", iTween.LoopType.pingPong
		                                       ));

	}

}
