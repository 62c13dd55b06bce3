/*
 * Shows and sounds a casting circle while the cannon is aiming. As a cannon observer it switches a
 * static aiming flag on AIMING and off on BEGIN or IDLE; other states leave the flag as it is.
 * FixedUpdate grows the circle and plays the casting clip once while aiming, then shrinks it,
 * plays the end clip once, and deactivates it at minimum size.
 */
using UnityEngine;

public class CastingCircle : MonoBehaviour, ICannonObserver
{
	public AudioClip casting;
	public AudioClip endCasting;
	public float scaleSize;

	private bool playingAudio;

	public void updateCannonState(CannonStates state)
	{
		switch(state)
		{
		case CannonStates.BEGIN:
		case CannonStates.IDLE:
			aiming = false;
			break;
			
		case CannonStates.AIMING:
			// The object deactivates itself when shrunk, so it has to be reactivated here before
			// FixedUpdate can run again.
			gameObject.SetActive(true);
			aiming = true;
			break;
		}
	}

	/// <summary>
	/// Static, so every casting circle shares one aiming flag.
	/// </summary>
	private static bool aiming=false;

	void Start()
	{
		Cannon.attachObserver(this);
	}
	
	void OnDestroy()
	{
		Cannon.detachObserver(this);
	}

	void FixedUpdate()
	{
		if(aiming)
		{
			audio.clip = casting;
			
			if(!playingAudio)
			{
				audio.PlayOneShot(audio.clip);
				playingAudio = true;
			}
			
			if(transform.localScale.x < scaleSize)
			{
				// Grows 0.05 per fixed step, so reaching a scaleSize of 1 from 0.05 takes about 19
				// steps. It can overshoot by less than one step.
				transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
			}
		}
		else
		{
			audio.clip = endCasting;
			
			if(playingAudio)
			{
				audio.PlayOneShot(audio.clip);
				playingAudio = false;
			}
			
			if(transform.localScale.x > 0.05f)
			{
				transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
			}
			else
			{
				transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
				gameObject.SetActive(false);
			}
		}
	}
}
