/*
 * Moves a pooled coin toward the coin HUD each frame. Once within 50 units, it adds its value to
 * the player state and returns to the pool. The HUD point is converted from the UI camera to
 * main-camera world space only once and is shared by all coins through static fields.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	private int val = 1; 
	private Transform _transform;
	private PooledGameObject pGO;
	private static Vector3 targetLoc;
	private Vector3 ogScale;
	
	static bool staticsSet = false;
	void Start()
	{
		pGO = GetComponent<PooledGameObject>();
		_transform = transform;
		ogScale = _transform.localScale;
		if(!staticsSet)
		{
			Camera uiCamera = UICamera.currentCamera;
		    Transform CoinHudTransform = GameObject.FindGameObjectWithTag("CoinHUD").transform;
		   	targetLoc = CoinHudTransform.position; 
		    targetLoc = uiCamera.WorldToScreenPoint (targetLoc);
		    targetLoc = Camera.main.ScreenToWorldPoint (targetLoc);	
		    staticsSet = true;
		}
			
	}
	
	void Update()
	{	
		_transform.position = Vector3.Lerp(_transform.position, targetLoc, 2f * Time.deltaTime);
		if (Vector3.Distance(_transform.position, targetLoc) <= 50f)
		{
			PlayerStateManager.getPlayerState().collectCoin(val);
			// Zeroing val keeps a second pass through Update from adding the same value again.
			val = 0;
			returnToPoolCall();
		}
	}
	
	private void returnToPoolCall()
	{
		_transform.localScale = ogScale;
		pGO.ReturnToPool();
	}
	
	public int getValue()
	{
		return val;
	}
	
	public void setValue(int coinValue)
	{
		val = coinValue;
	}
}
