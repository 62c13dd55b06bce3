/*
 * Registers its AudioSource with AudioController.Instance on Awake, so that instance must already
 * be set, and unregisters on destroy. On enable and on every physics step, it forces
 * Sound-category audio to zero while effects are muted, or back to SoundLevel otherwise.
 */
using UnityEngine;

public class AudioControllerComponent : MonoBehaviour {
	
	public AudioController.SoundType soundType;

	void Awake () {
		AudioController.Instance.attachAudioControllerListener(this);
		FixedUpdate();
	}
	
	void OnDestroy () {
		AudioController.Instance.detachAudioControllerListener(this);
	}
	
	public void setVolume(float volume)
	{
		if(audio != null)
		{
			audio.volume = volume;
		}
	}
	
	// this is to fix the audio maybe not playing right on boot
	void OnEnable ()
	{
		FixedUpdate ();
	}
	

		void FixedUpdate()
{
	if(AudioController.Instance.MuteEffects == true)
	{
		if(soundType == AudioController.SoundType.Sound && audio != null)
		{
			{
				audio.volume = 0;
			}
			
		}
	}
	else if (soundType == AudioController.SoundType.Sound && audio != null)
		audio.volume = AudioController.Instance.SoundLevel;
	
}

}
