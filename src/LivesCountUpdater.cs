/*
 * A singleton lives display. It polls the player state each physics step and, only when the count
 * changes, writes it to a tk2dTextMesh or, failing that, to a UILabel.
 */
using UnityEngine;

public class LivesCountUpdater : MonoBehaviour {

	public static LivesCountUpdater Instance;
	private tk2dTextMesh livesTextMesh;
	private UILabel label;
	/// <summary>
	/// A sentinel, so that the first poll with a player state normally writes the text. With no
	/// player state, the cached value is reused and nothing is written.
	/// </summary>
	private float lastLivesCount = -999;
	
	void Awake() {
		LivesCountUpdater.Instance = this;
	}

	void Start () {
		this.livesTextMesh = this.GetComponent<tk2dTextMesh>();
		this.label = this.GetComponent<UILabel>();
	}

	public void FixedUpdate() {
		float currLivesCount = this.lastLivesCount;
		if(PlayerStateManager.getPlayerState() != null) {
			currLivesCount = PlayerStateManager.getPlayerState().getLives();
		}
		if(currLivesCount != this.lastLivesCount) {
			this.lastLivesCount = currLivesCount;
			if(PlayerStateManager.getPlayerState() != null) {
				string lives = "" + PlayerStateManager.getPlayerState().getLives();
				if(this.livesTextMesh != null) {
					this.livesTextMesh.text = lives;
					this.livesTextMesh.Commit();
				} else if(this.label != null) {
					this.label.text = lives;
				}
			}
		}
	}

}
