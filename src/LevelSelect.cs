/*
 * Draws an immediate-mode grid of buttons. Each button loads a scene by build index, from 1 up to
 * levelCount - 1.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	private int numLevels;
	public string[] levels;
	public int numRows = 3;
	public int numCols = 3;
	public int buttonWidth = 150;
	public int buttonHeight = 100;

	void Awake() {
		numLevels = Application.levelCount - 1;
	}

	void OnGUI() {
		int i = 1;
		for(int rows = 0; rows < numRows; rows++) {
			for(int cols = 0; cols < numCols; cols++) {

				// The row index sets x and the column index sets y. The label comes from
				// levels[i], or falls back to "Level i".
				if(GUI.Button(new Rect(rows * buttonWidth, cols * buttonHeight, buttonWidth, buttonHeight), getLevelName(i))) {
					Application.LoadLevel(i);
				}
				i++;

				if(i > numLevels) {
					return;
				}
			}
		}
	}

	private string getLevelName(int i) {
		if(i < 0 || i > this.levels.Length-1) {
			return "Level " + i;
		} else {
			return this.levels[i];
		}
	}

	void Start () {}
	
	void Update () {}
}
