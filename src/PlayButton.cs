/*
 * Flips to the play view. Once the flip is done, it skips the next shop state before starting the
 * current level.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	void OnClick() {
		SquareFlipper.Instance.transitionScreen (Vector3.zero,  this.gameObject, "ReturnToPlayFromShop");
	}

	private void ReturnToPlayFromShop () {
		GameState.skipNextShopState();
		GameManager.startCurrentLevel();
	}
}
