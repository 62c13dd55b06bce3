/*
 * On Start, treats the current stage as a BonusStage and shows a random success or failure line.
 * On success it also enables the win particles. It plays the matching clip unless effects are
 * muted.
 */
using UnityEngine;

public class BonusRoundSummary : MonoBehaviour {

	public UILabel label;
	public AudioClip BonusWin;
	public AudioClip BonusLose;
	public GameObject winParticles;
	
	public string[] SuccessText;
	public string[] FailText;
	// Use this for initialization
	void Start () {
		
		if (((BonusStage)StageManager.getCurrentStage ()).didPlayerWin ()) {
			label.text = SuccessText [Random.Range (0, SuccessText.Length)];
			winParticles.SetActive (true);
			if (!AudioController.Instance.MuteEffects)
				AudioSource.PlayClipAtPoint (BonusWin, Vector3.zero);
		} else {
			label.text = FailText [Random.Range (0, FailText.Length)];
			if (!AudioController.Instance.MuteEffects)
				AudioSource.PlayClipAtPoint (BonusLose, Vector3.zero);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
