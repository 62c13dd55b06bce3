/*
 * Scales a sliced-sprite health bar to the player's lives every frame.
 */
using UnityEngine;

public class PlayerHealthHUD : MonoBehaviour {

	private tk2dSlicedSprite hpSprite;

	void Start () {
		this.hpSprite = this.GetComponent<tk2dSlicedSprite>();
	}

	void Update () {
		float livesCount = PlayerStateManager.getPlayerState().getLives();
		if(livesCount > 0) {
			// The width is 10 * lives / 100, so 100 lives gives 10 and 50 gives 5. Zero or fewer
			// lives collapse the bar to 0.
			hpSprite.scale = new Vector3(10 * (livesCount/100f), 5, 1);
		} else if (livesCount <= 0) {
			hpSprite.scale = new Vector3(0, 5, 1);
		}
	}
}
