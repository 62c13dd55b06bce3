using UnityEngine;

// Plays the game's music from the AudioSource on its object; GameManager pauses it with the game.
public class MusicManager : MonoBehaviour
{
	private static MusicManager _instance;
	public static MusicManager instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("MusicManager").AddComponent<MusicManager>();
			}
			return _instance;
		}
	}
	
	private bool isPaused = false;
	
	void Awake()
	{
		_instance = this;
	}
	
	public void Pause()
	{
		if(audio != null && !isPaused)
		{
			audio.Pause();
		}
		isPaused = true;
	}
	
	public void Resume()
	{
		if(audio != null && isPaused)
		{
			audio.Play();
		}
		isPaused = false;
	}
}
