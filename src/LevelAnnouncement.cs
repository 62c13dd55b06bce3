/*
 * A banner that replays each time its object is enabled. OnEnable picks a darkened random
 * background colour and text for the current game state, then slides the label and background to
 * local (0,0). Their arrival callbacks start the slide back and schedule DisableMe, which restores
 * the starting positions and deactivates the object.
 */
using UnityEngine;

public class LevelAnnouncement : MonoBehaviour {

	public tk2dTextMesh text;
	public UILabel label;
	public UISprite background;
	
	public float transitionInTime;
	public float transitionOutTime;
	public iTween.EaseType transitionInEaseType;
	public iTween.EaseType transitionOutEaseType;

	private Vector3 ogTextLocalPos;
	private Vector3 ogBgLocalPos;

	private bool bgIsIn;
	private bool textIsIn;
	private GameStates gameState;

	void transitionIn () {
		// The current positions become the return points. DisableMe puts the objects back there,
		// so the next enable records the same points.
		this.ogTextLocalPos = label.gameObject.transform.localPosition;
		this.ogBgLocalPos = background.gameObject.transform.localPosition;

		iTween.MoveTo(label.gameObject, iTween.Hash("position", new Vector3(0, 0, ogTextLocalPos.z), "islocal", true , "easetype", transitionInEaseType, "time", transitionInTime, "oncompletetarget", this.gameObject, "oncomplete", "setTextIsIn"));

		iTween.MoveTo(background.gameObject, iTween.Hash("position", new Vector3(0, 0, ogBgLocalPos.z), "islocal", true, "easetype", transitionInEaseType, "time", transitionInTime, "oncompletetarget", this.gameObject, "oncomplete", "setBgIsIn"));
	}

	public void setBgIsIn () {
		bgIsIn = true;
		startTransitionOut();
	}

	public void setTextIsIn () {
		textIsIn = true;
		startTransitionOut();
	}

	private void startTransitionOut () {

		// Runs on each arrival callback. DisableMe fires transitionInTime + transitionOutTime +
		// 0.5 seconds later; for example, 2 seconds when the times are 0.5 and 1. The return slide
		// waits until both the label and the background have arrived.
		Invoke("DisableMe", this.transitionInTime + this.transitionOutTime + 0.5f);
		if (textIsIn && bgIsIn) {

		iTween.MoveTo(label.gameObject, iTween.Hash("position", ogTextLocalPos, "islocal", true, "easetype", transitionOutEaseType, "time", 2.0f, "oncompletetarget", this.gameObject, "oncomplete", "setTextIsIn", "delay", transitionOutTime));

		iTween.MoveTo(background.gameObject, iTween.Hash("position", ogBgLocalPos, "islocal", true, "easetype", transitionOutEaseType, "time", 2.0f, "oncompletetarget", this.gameObject, "oncomplete", "setBgIsIn", "delay", transitionOutTime));
		}
	}

	private void DisableMe() {
		label.gameObject.transform.localPosition = ogTextLocalPos;
		background.gameObject.transform.localPosition = ogBgLocalPos;
		this.gameObject.SetActive(false);
	}

	void OnEnable() {
		bgIsIn = false;
		textIsIn = false;
		transitionIn();
		if(GameState.getCurrentGameState() != GameStates.BONUS_ROUND) {
			this.audio.PlayDelayed(1);
		}
		Color bgColor = Motif.instance.RainbowColors[Random.Range(0, Motif.instance.RainbowColors.Length)];
		// Scales each channel to 75% and forces full alpha; for example, (1, 0.8, 0.4) becomes
		// (0.75, 0.6, 0.3).
		bgColor = new Color(bgColor.r * 0.75f, bgColor.g * 0.75f, bgColor.b * 0.75f, 1);
		background.color = bgColor;
		this.gameState = GameState.getCurrentGameState();


		if(this.gameState == GameStates.PLAY) {
			this.setText ("Level " + StageManager.getCurrentStageNum());
		} else if (this.gameState == GameStates.BONUS_ROUND) {
			this.setText("BONUS!");
		} else if (this.gameState == GameStates.TEACH_SPELL) {
			// Players with one owned item or fewer get the drag-to-aim instructions. Players with
			// more get the tap-to-select text.
			if (Inventory.Instance.getOwnedItems().Count <= 1) {
				setText("Drag back to aim! Hold to charge!! Release to shoot!!!");
			}
            else
            {
				this.setText("Tap spell to select, tap screen to shoot!");
            }
		} else if (this.gameState == GameStates.DANGER_APPROACHING) {
			this.setText("DANGER APPROACHING!");
		}
	}
	
	void Update() {
		/********** Failsafe **********/
		if(GameState.getCurrentGameState() == GameStates.MAIN_MENU) {
			Destroy(this.gameObject);
		}
	}

	void setText(string words) {
		// tk2dTextMesh needs Commit to rebuild its mesh. The UILabel is used only when no text
		// mesh is assigned.
		if(text != null) {
			text.text = words;
			text.Commit();
		} else if (label != null) {
			label.text = words;
		}
	}
}
