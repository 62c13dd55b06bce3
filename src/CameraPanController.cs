/*
 * Pans the camera it is attached to. PanToTarget only records a target and a duration. Update
 * stops any running tween and starts an iTween move once per new target that differs from the
 * current position. The tween's completion callback clears the flag read through IsPanning.
 */
using UnityEngine;

public class CameraPanController : MonoBehaviour
{
	public Vector3 playStatePosition;
	public Vector3 mainMenuPosition;
	public float defaultPanTime;
	
	public static CameraPanController Instance;
	
	/// <summary>
	/// Vector3.one marks no target yet. Awake sets targetPos to the current position, so no pan
	/// starts until PanToTarget supplies a different point.
	/// </summary>
	static Vector3 UNSET_TARGET_POS = Vector3.one;
	private Vector3 targetPos = UNSET_TARGET_POS;
	private Vector3 lastTargetPos = UNSET_TARGET_POS;
	
	private float panTime;
	private bool donePanning = true;
	
	private bool playSound = true;

	void Awake () {
		Instance = this;
		
		panTime = defaultPanTime;
		targetPos = transform.position;
		playSound = true;
	}
	
	void Update ()
	{
		if (targetPos != lastTargetPos && targetPos != transform.position) {	
			Debug.Log("[MainCam] Panning to: "+targetPos);
			donePanning = false;
			lastTargetPos = targetPos;
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject, iTween.Hash (
				"position", targetPos,
				"time", panTime,
				"oncomplete", "DonePanning"));
		}
	}
	
	public void PanToTarget(Vector3 targetPos)
	{
		PanToTarget(targetPos, defaultPanTime);
	}
	
	public void PanToTarget(Vector3 targetPos, float panTime)
	{
		this.targetPos = targetPos;
		this.panTime = panTime;
	}
	
	void DonePanning ()
	{
		donePanning = true;
		playSound = true;
	}
	
	public bool IsPanning {
		get {
			return !donePanning;
		}
	}

}
