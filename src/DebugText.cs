/*
 * Shows a debug overlay with a color-coded FPS figure averaged over recent frames, plus stage and
 * session times. It refreshes every updateRate seconds, but only while debug mode and its text
 * option are both on; otherwise it hides all child objects.
 */
using UnityEngine;

public class DebugText : MonoBehaviour {
    public UILabel debugText;
    public UILabel fpsText;
	public float updateRate = 1f;
	private float nextUpdateTime;
	
	/// <summary>
	/// Ring buffer of the last 20 per-frame FPS samples, written at frameIndex modulo its length.
	/// </summary>
	private int[] lastInvDeltaTime = new int[20];
	private int frameIndex = 0;
	private int fps = 0;
	
	void Start() {
		nextUpdateTime = Time.time + updateRate;
	}
	
	void Update() {
		fps = updateFPS();
		
		if (Time.time >= nextUpdateTime) {
			if(GameManager.debugMode.isOn && GameManager.debugMode.DebugText) {
				setAllChildren(true);
				updateText();
				nextUpdateTime += updateRate;
			}
			else {
				setAllChildren(false);
			}
		}
	}
	
	void setAllChildren(bool val) {
		foreach(Transform child in transform) {
			child.gameObject.SetActive(val);
		}
	}
	
	void updateText() {
		if(fpsText != null && debugText != null) {
			fpsText.text = "[ " + fps + " ]";
			// Under 20 is red, 20 to 27 yellow, and 28 and up green.
			if(fps < 20) {
				fpsText.color = Color.red;
			}
			else if(fps < 28) {
				fpsText.color = Color.yellow;
			}
			else {
				fpsText.color = Color.green;
			}

			debugText.text = getText();
		}
	}
	
	int updateFPS() {
		lastInvDeltaTime[frameIndex % lastInvDeltaTime.Length] = (int) (1f / Time.deltaTime);
		frameIndex++;

		int total = 0;
		foreach(int val in lastInvDeltaTime) {
			total += val;
		}

		// Unfilled slots count as zero, so after five frames at 60 fps the average is 300 / 20 =
		// 15.
		total = total / lastInvDeltaTime.Length;
		total = Mathf.Clamp(total, 0, 999);
		
		return total;
	}
	
	string getText() {
		string buffer = string.Empty; 
		
		buffer += "stage: " + StageManager.StageTime + " secs\n";
		buffer += "session: " + GameState.SessionTime + " secs";
		
		return buffer;
	}
}
