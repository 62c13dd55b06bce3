using UnityEngine;

// A save slot on the new-game screen (starts a new game in the slot) or, with loadSavedGame set, on the
// load-saved-game screen (loads the slot's save, only if it has one). A chosen slot flips the view over
// to the field, then starts the game and closes the screen. The slot's label is SaveSlotLvlNum's.
public class SaveSlotButton : MonoBehaviour {
	
	public int slotNum = 1;
	public bool loadSavedGame;
	public GameObject screen;
	
	void OnClick () {
		if(loadSavedGame && !PlayerPrefsManager.isSaveValid(slotNum)) {
			return;
		}
		SquareFlipper.Instance.transitionScreen(ViewManager.Instance.PlayCamPos, gameObject, "DoClick");
	}
	
	// Behind the transition: the camera is on the field now.
	private void DoClick () {
		GameState.SaveSlot = slotNum;
		Destroy(screen);
		if(loadSavedGame) {
			GameManager.loadGame();
		} else {
			GameManager.startNewGame();
		}
	}
}
