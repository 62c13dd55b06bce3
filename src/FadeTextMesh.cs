using UnityEngine;

public class FadeTextMesh : MonoBehaviour {
	
	// Textmesh based on 2D toolkit
	public tk2dTextMesh textMesh;
	//Label based on NGUI
	public UILabel label;
	
	// Set this to set when the fading starts. Default is set to start in the first frame.
	public float timeToWaitBeforeFading;			
	public float fadeAmountPerFrame;
	
	// Should the gameObject be destroyed after the alpha reaches 0
	public bool destroyGameObjectAfter;

	private float startFade;
	
	// Use this for initialization
	void Start () {
		startFade = Time.time + timeToWaitBeforeFading;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > startFade) {
			
			Color col = getColor();
			col.a -= fadeAmountPerFrame * Time.deltaTime;
			setColor(col);
			if(col.a <= 0 && destroyGameObjectAfter)
				Destroy(gameObject);
		}
	}
	
	private Color getColor() {
		if(textMesh != null) {
			return textMesh.color;	
		}
		if(label != null) {
			return label.color;	
		}
		return Color.white;
	}

	private void setColor(Color color) {
		if(textMesh != null) {
			textMesh.color = color;
			textMesh.Commit();
		} else if(label != null) {
			label.color = color;
		}
	}
}
