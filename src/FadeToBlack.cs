/*
 * Fades this object's tk2dSprite from transparent toward maxAlpha, and once secondsToLast has
 * passed sends message to target and can destroy itself.
 */
using UnityEngine;

public class FadeToBlack : MonoBehaviour
{
	public float secondsToLast;
	
	public GameObject target;
	
	public string message;
	
	public bool destroyAtEnd;
	
	private tk2dSprite black;

	private float endTime;
	
	private float lerpVal;

	private bool messageSent;

	public float maxAlpha = 1;
	private void Start()
	{
		this.endTime = Time.time + this.secondsToLast;
		this.black = GetComponent<tk2dSprite>();
		this.black.color = new Color(1,1,1,0);
	}

	private void FixedUpdate()
	{
		Color color = this.black.color;
		if (color.a < maxAlpha)
		{
			// Alpha rises 1/secondsToLast per second whatever maxAlpha is, so with 2 seconds and
			// maxAlpha 0.5 the cap is hit after 1 second.
			color.a += Time.deltaTime / this.secondsToLast;
		} else {
			color.a = maxAlpha;
		}
		this.black.color = color;
		
		if (Time.time >= this.endTime && !this.messageSent)
		{
			this.messageSent = true;
			if (this.target != null)
			{
				this.target.SendMessage(this.message);
			}
			if (this.destroyAtEnd)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
