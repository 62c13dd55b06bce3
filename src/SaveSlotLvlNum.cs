/*
 * Writes the slot's state into the label once, for example "Slot 2: Level 5" or "Slot 2: Empty".
 */
using UnityEngine;

public class SaveSlotLvlNum : MonoBehaviour {
	
	public UILabel label;
	public int slotNum;
	
	// Use this for initialization
	void Start () {
		label.text = "Slot " + slotNum + ": " + (PlayerPrefsManager.isSaveValid(slotNum) ? "Level " + PlayerPrefsManager.getSavedLevelNum(slotNum) : "Empty");
	}
	
	
}
