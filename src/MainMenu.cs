/*
 * Each menu button handler sets a flag for the chosen destination and starts the
 * Transition_FromOffScreen slide-out. Update waits for the slide to finish, opens the new-game,
 * load-game or exit dialogue through WindowManager, and then destroys the menu.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	Vector3 finalPos;
	Vector3 startPos;
	private bool isDismissed = false;
	private bool startNewGame = false;
	private bool loadSavedGame = false;
	private bool quitGameDlg = false;

	private GameObject options;

	void Start () {
	}
	
	void Update () {

		if(this.isDismissed && this.gameObject.GetComponent<Transition_FromOffScreen>().isTransitionComplete()) {
			if(this.startNewGame) {
				WindowManager.Instance.instantiateNGUI(WindowManager.Instance.newGameSelectSaveSlotScreenPrefab);
			} else if(this.loadSavedGame) {
				WindowManager.Instance.instantiateNGUI(WindowManager.Instance.loadSavedGameScreenPrefab);
			} else if (this.quitGameDlg) {
				WindowManager.Instance.instantiateNGUI(Resources.Load("Prefabs/ExitAppDialogue") as GameObject);
			}
			Destroy(this.gameObject);
		}

		foreach(Transform button in transform) {
			// The menu buttons stay hidden while the options window exists. Unity's null check
			// also treats a destroyed options object as gone, so destroying it brings the buttons
			// back.
			button.gameObject.SetActive(options == null);
		}

		// isDismissed stops a held Escape key from restarting the transition every frame.
		if(!this.isDismissed && Input.GetKey(KeyCode.Escape)) {
			this.isDismissed = true;
			this.gameObject.GetComponent<Transition_FromOffScreen>().transitionOut();
			this.quitGameDlg = true;
		}
	}

	private void doContinue() {
	}

	public void startGame() {
		this.isDismissed = true;
		this.gameObject.GetComponent<Transition_FromOffScreen>().transitionOut();
		this.startNewGame = true;
	}

	public void continueGame() {
		// Without a valid save, the button does nothing.
		if(PlayerPrefsManager.isSaveValid()) {
			this.isDismissed = true;
			this.gameObject.GetComponent<Transition_FromOffScreen>().transitionOut();
			this.loadSavedGame = true;
		}
	}

	public void toggleDebugGame() {
		GameManager.debugMode.isOn = !GameManager.debugMode.isOn;		
	}

	private void Options() {
		if(this.options == null) {
			this.options = Instantiate(Resources.Load("Prefabs/Options")) as GameObject;
			this.options.transform.parent = WindowManager.Instance.NGUIAnchor.transform;
			this.options.transform.localScale = Vector3.one;
			this.options.transform.position = Vector3.zero;
		}
	}
}
