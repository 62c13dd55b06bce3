/*
 * Runs a full-screen wipe made of a grid of UI squares: Awake builds the grid once, hidden and
 * edge-on, and transitionScreen flips the squares in row by row, jumps the camera while they cover
 * the view, optionally messages a target, then flips them out top row first and hides them. The
 * static doTransition flag rejects new transitions until HideEverything clears it.
 */
using UnityEngine;

public class SquareFlipper : MonoBehaviour {

	public GameObject squarePrefab;
	
	GameObject mainCam;
	GameObject squareParent;
	private static SquareFlipper instance;
	
	public static SquareFlipper Instance{
		get {return instance;}
	}
	
	float squareWidth;
	float squareHeight;
	int numRows;
	int numCols;
	
	UISprite[,] squares;
	
	void Awake () {
		instance = this;
		mainCam = Camera.main.gameObject;
		squareParent = GameObject.FindGameObjectWithTag("UICamera");
		
		squareWidth = (squarePrefab.transform.localScale.x-1);
		squareHeight = (squarePrefab.transform.localScale.y-1);
		
		// Counts cover a 640 by 960 area plus spare rows and columns; for example a 65-unit prefab
		// gives 64-unit steps, 960/64+2 = 17 rows and 640/64+4 = 14 columns.
		numRows = (int)(960/squareHeight+2);
		numCols = (int)(640/squareWidth + 4);
		
		squares = new UISprite[numRows, numCols];
		
		setupSquares();
	}
	
	void setupSquares () {
		
		for (int row = 0; row < numRows; row++) {
			Color rowColor = Color.Lerp(new Color(0,0,0,1), new Color(0.2f, 0, 0.2f, 1), (float)row/(float)(numRows-1));
			for (int col = 0; col < numCols; col++) {
				Vector3 pos = new Vector3(col*squareWidth - squareWidth, row*squareHeight - squareHeight, -101);
				// Puts column 1 and row 1 at (-320, -480), the lower-left corner of a 640 by 960
				// area centred on the parent.
				pos -= new Vector3(320,480,0);
				GameObject square = Instantiate(squarePrefab) as GameObject;
				square.transform.parent = squareParent.transform;
				square.transform.localPosition = pos;
				square.transform.localScale = Vector3.one*64;
				square.layer = LayerMask.NameToLayer("NGUI");
				
				UISprite spriteRef = square.GetComponent<UISprite>();
				spriteRef.depth = 9999;
				spriteRef.color = rowColor;
				
				// Turned 90 degrees on X so the square stays edge-on until a transition rotates it
				// flat.
				square.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
				square.SetActive(false);
				
				squares[row,col] = spriteRef;
			}
		}
		
	}
	static bool isTransitioning;
	/// <summary>
	/// True while a transition runs, from transitionScreen until HideEverything.
	/// </summary>
	public bool IsTransitioning{
		get{
			return !doTransition;
		}
	}
	
	static bool doTransition = true;
	Vector3 camPanTarget; 
	GameObject target;
	string message;
	
	public void transitionScreen (Vector3 cameraTarget, GameObject target = null, string messageWhenDone = null) {
		if(doTransition){
			doTransition = false;
			camPanTarget = cameraTarget;
			this.target = target;
			message = messageWhenDone;
			
			float squareAppearanceDelay = 0.015f;
			float squareVanishAppearanceDelay = 0.015f; 

			// The camera jumps after the last square's flip-in delay plus a margin; with 238
			// squares that is 1 + 238*0.015 = 4.57 seconds.
			float timeTillCamPan = 1 + numRows*numCols*squareAppearanceDelay;
			Invoke ("PanCameraInstantly", timeTillCamPan);
			if(target != null){
				Invoke ("SendCompletionMessage", timeTillCamPan+0.25f);
			}

			int count = 0;
			Color base0 = Color.black;
			// A random rainbow colour darkened 80% toward black, then graded per row from black at
			// row 0.
			Color baseColor = Motif.instance.RainbowColors[Random.Range(0, Motif.instance.RainbowColors.Length)];
			baseColor = Color.Lerp(baseColor, Color.black, 0.8f);
			
			for (int row = 0; row < numRows; row++) {
				for (int col = 0; col < numCols; col++) {
					count++;
					UISprite spriteRef = squares[row,col];
					spriteRef.color = Color.Lerp(base0, baseColor, (float)row/(numRows-1));
					spriteRef.gameObject.SetActive(true);
					iTween.RotateTo(spriteRef.gameObject, iTween.Hash(	
													"rotation", Vector3.zero,
													"time", 1f,
													"delay", 0.5f + count*squareAppearanceDelay
													));
				}
			}
			
			count = 0;
			// Reverse row order makes the top row flip out first, starting 0.25 seconds after the
			// camera jump.
			for (int row = numRows-1; row >= 0 ; row--) {
				for (int col = 0; col < numCols; col++) {
					count++;
					UISprite spriteRef = squares[row,col];
					iTween.RotateTo(spriteRef.gameObject, iTween.Hash(	
													"rotation", new Vector3(90,0,0),
													"time", 1f,
													"delay", timeTillCamPan+0.25f + count*squareVanishAppearanceDelay
													));
				}
			}
			
			// count now equals the square total, so this fires as the last flip-out tween's
			// one-second run ends, and only then are new transitions accepted.
			Invoke ("HideEverything", timeTillCamPan + 1.25f +  count*squareVanishAppearanceDelay);
		}
	}
	void HideEverything () {
		for (int row = 0; row < numRows; row++) {
			for (int col = 0; col < numCols; col++) {
				UISprite spriteRef = squares[row,col];
				spriteRef.gameObject.SetActive(false);
			}
		}
		doTransition = true;
	}
	void SendCompletionMessage () {
		if(target != null){
			target.SendMessage(message);
		}
	}
	void PanCameraInstantly () {
		CameraPanController.Instance.PanToTarget(camPanTarget, 0);
	}
	
	void Update () {
	}
}
