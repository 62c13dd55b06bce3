/*
 * Builds a stone wall once at Start, and in edit mode too, by cloning the template sprite; rows
 * already built in the editor and saved with the scene are kept. Each row gets its own parent
 * node and a tint lerped from start toward end. Lower rows thin out at random, and some stones
 * are widened.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WallMaker : MonoBehaviour 
{
	public UISprite stoneSprite;
	public Color start;
	public Color end;
	public string[] stoneSpriteNames = new string[] {"stone1", "stone2", "stone3"};
	public int columns = 9;
	public int rows = 20;
	public int rowToStartDecay = 10;
	
	// Use this for initialization
	void Start () {
		if (transform.Find("row0") != null)
			return;
		Vector3 curPos = stoneSprite.transform.position;
		// The cell step is the sprite scale minus 2, so neighbouring stones overlap slightly.
		float w = stoneSprite.transform.localScale.x-2;
		float h = stoneSprite.transform.localScale.y-2;
		for (int row=0; row < rows; row++)
		{
			Color c = Color.Lerp(start, end, ((float)row)/rows);
			GameObject rowNode = new GameObject ("row"+row);
			rowNode.transform.parent = transform;
			rowNode.transform.localPosition = Vector3.zero;
			
			for (int col=0; col < columns; col++)
			{
				// From rowToStartDecay onward, the skip chance rises from 0.1 toward 1. With the
				// defaults, row 15 gives (15-10)/10 = 0.5, which lerps to a 55% skip.
				if (row >= rowToStartDecay && Random.value <= Mathf.Lerp(0.1f,1,(((float)(row-rowToStartDecay))/(rows-rowToStartDecay))))
				{
					continue;
				}
				
				GameObject stoneGO = GameObject.Instantiate(stoneSprite.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
				UISprite stoneInstance = stoneGO.GetComponent<UISprite>();
				stoneInstance.spriteName = stoneSpriteNames[Random.Range(0, stoneSpriteNames.Length)];
				stoneGO.transform.parent = rowNode.transform;
				stoneGO.transform.localPosition = new Vector3(w * col, h * -row, 0);
				stoneInstance.color = c;
				
				// A double-width stone covers the next cell, so col++ skips that cell; row 0
				// always widens.
				if (Random.value <= 0.25 || row == 0)
				{
					stoneGO.transform.localScale += Vector3.right*w;
					col++;
				}
			}
		}
	}
}
