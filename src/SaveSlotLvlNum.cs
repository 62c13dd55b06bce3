using UnityEngine;

public class SaveSlotLvlNum : MonoBehaviour {
	
	public UILabel label;
	public int slotNum;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
}
