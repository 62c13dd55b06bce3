/*
 * Grows the object from zero to its starting scale over scaleTimeInSecs, or shrinks it back.
 * transitionIn and transitionOut mirror the 0-to-1 progress, so a reversal continues from the
 * current size.
 */
using UnityEngine;

public class Transition_ScaleIn: MonoBehaviour, ITransition {
	
	public float scaleTimeInSecs = 1f;

	private Vector3 startScale;
	private float scale = 0f;
	
	private bool show = true;
	
	void Start()
	{
		startScale = transform.localScale;
		// The starting scale is captured before zeroing, so the object begins at zero size.
		transform.localScale = Vector3.zero;
	}
	
	void Update()
	{
		scale += Time.deltaTime / scaleTimeInSecs;
		scale = Mathf.Clamp01(scale);
		transform.localScale = Vector3.Lerp(originVector(), targetVector(), scale);
	}
	
	private Vector3 originVector()
	{
		return show ? Vector3.zero : startScale;
	}
	
	private Vector3 targetVector()
	{
		return show ? startScale : Vector3.zero;
	}
	
	public void toggleShow()
	{
		if(show)
		{
			transitionOut();
		}
		else
		{
			transitionIn();	
		}
	}
	
	public bool isTransitionComplete()
	{
		return Vector3.Distance(transform.localScale, targetVector()) < 0.05;
	}
	
	public void transitionIn()
	{
		if(!show)
		{
			scale = 1 - scale;
			show = true;
		}
	}
	
	public void transitionOut()
	{
		if(show)
		{
			scale = 1 - scale;
			show = false;
		}
	}
}
