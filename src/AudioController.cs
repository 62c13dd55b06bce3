/*
 * Holds the global volume level for each sound category and the effects mute flag, exposed through
 * a static Instance set in Awake. AudioControllerComponent objects register here and receive their
 * category's level. Sound-category components are silenced at once while effects are muted. The
 * mute flag is loaded from and saved to PlayerPrefsManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour {

	public float MusicLevel = 1.0f;
	public float SoundLevel = 1.0f;
	public float AmbientSoundLevel = 1.0f;
	
	public enum SoundType
	{
		Music,
		Sound,
		Ambient
	}
	
	public bool MuteMusic;
	public bool MuteEffects;
	
	
	private static AudioController instance;
	private List<AudioControllerComponent> audioComponents = new List<AudioControllerComponent>();
	
	public float getVolumeForSoundType(SoundType soundType)
	{
		switch (soundType)
		{
		case SoundType.Music: return MusicLevel;
		case SoundType.Sound: return SoundLevel;
		case SoundType.Ambient: return AmbientSoundLevel;
		// Unreachable for the three declared categories; any other value cast to SoundType gets
		// full volume.
		default: return 1.0f;
		}
	}
	
	public static AudioController Instance 
	{
		get {
			return instance;
		}
	}
	
	void Awake ()
	{
		instance = this;	
		MuteEffects=PlayerPrefsManager.getMuteSoundSetting();
	}

	public void ToggleMuteEffects()
	{
		MuteEffects = !MuteEffects;
		PlayerPrefsManager.setMuteSoundSetting(MuteEffects);
	}
	
	
	public void attachAudioControllerListener(AudioControllerComponent controlledComponent)
	{
		// need to put this in awake to make sure it's done before starting audio play
		controlledComponent.setVolume(getVolumeForSoundType(controlledComponent.soundType));
		audioComponents.Add(controlledComponent);
		// Muting applies only to the Sound category; Music and Ambient keep their level.
		if(MuteEffects && controlledComponent.soundType == SoundType.Sound && controlledComponent.audio != null)
			controlledComponent.audio.volume = 0;
	}
	
	public void detachAudioControllerListener(AudioControllerComponent controlledComponent)
	{
		audioComponents.Remove(controlledComponent);
	}
	
}
