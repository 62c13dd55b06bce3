/*
 * Checks once at start how many shop items the player's coins can buy; if any, shows the children,
 * prints the count and pulses the sprite between full and 75% scale, otherwise hides every child.
 */
using UnityEngine;

public class newItemsIcon : MonoBehaviour {
	public UILabel text;
	
	public UISprite sprite;

	// Use this for initialization
	void Start () {
		int numAffordable = Inventory.Instance.getNumAffordableItems(PlayerStateManager.getPlayerState().getCoins());
		if(numAffordable > 0){
			foreach (Transform child in transform) {
            	child.gameObject.SetActive(true);
        	}
			
			text.text = numAffordable+"";
			
			iTween.ScaleTo(sprite.gameObject,
							iTween.Hash(
									"scale", sprite.gameObject.transform.localScale*0.75f,
									"time", 0.6f,
									"loopType", iTween.LoopType.pingPong,
									"easeType", iTween.EaseType.easeInOutCubic));
		}
		else{
			foreach (Transform child in transform) {
            	child.gameObject.SetActive(false);
        	}
		}
	}
}
