/*
 * Bridges game events to static calls on an Android Java class. On Start it requests a
 * cross-promotion ad. It is registered as a game-state observer from Awake until OnDestroy, and on
 * VICTORY it calls showAd. showAd shows a rating prompt once, after at least three boots, and
 * otherwise requests an ad tagged with the current level number. Native calls are skipped in the
 * editor, and exceptions are only logged.
 */
using UnityEngine;
using System;

public class AdlooperHelperSpellSiege : MonoBehaviour, IGameStateObserver {
	
	AndroidJavaClass jcs;
	
	[HideInInspector]
	public Transform _transform;
	
	public
	static
	AdlooperHelperSpellSiege Instance;
	
	void Awake ()
	{
		// The latest Awake sets the static Instance; the object survives scene loads, so its
		// observer registration stays live until it is destroyed.
		Instance = this;
		_transform = transform;
		DontDestroyOnLoad(gameObject);
		GameState.attachObserver(this);
	}
	
	void OnDestroy ()
	{
		GameState.detachObserver(this);
	}
	
	
	void Start () {
		Debug.Log("*********************************************");
		Debug.Log("showXpromoAd");
		Debug.Log("*********************************************");
		if(!Application.isEditor) {
			try{
				jcs = new AndroidJavaClass("com.example.adlooperactivity.AdlooperActivity");
				jcs.CallStatic("showXpromoAd", 1);
			} catch (Exception e) {
				Debug.Log(e.Message);
			}
		}
	}
	
	public void showAd () {
		Debug.Log("*********************************************");
		Debug.Log("showAd");
		Debug.Log("BootCount = "+PlayerPrefsManager.getBootCount());
		Debug.Log("RateMeShown = "+PlayerPrefsManager.getRateMeShown());
		Debug.Log("*********************************************");
		if(!Application.isEditor) {
			try{
				jcs = new AndroidJavaClass("com.example.adlooperactivity.AdlooperActivity");
				if(PlayerPrefsManager.getRateMeShown() == false && PlayerPrefsManager.getBootCount() >= 3)
				{
					PlayerPrefsManager.setRateMeShown(true);
					jcs.CallStatic("showRating", 1);
				}
				else
				{
					
					jcs.CallStatic("showAd", "default", "", GameManager.getCurrentLevelNum());
				}
			} catch (Exception e) {
				Debug.Log(e.Message);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	
	#region IGameStateObserver implementation
	public void updateGameState (GameStates state)
	{
		switch(state) {
		
		case GameStates.VICTORY:
			showAd();
			break;
		
		}
	}
	#endregion
}
