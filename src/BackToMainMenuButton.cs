using UnityEngine;
using System.Collections;

public class BackToMainMenuButton : MonoBehaviour {

	
	private Transition_FromOffScreen parentTfos;
	bool doOnce = true;
	void Start () {
		parentTfos = transform.parent.gameObject.GetComponent<Transition_FromOffScreen> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			OnClick();
		}
	}
	
	IEnumerator transOutDestroyAndGoToMainmenu()
	{
		if (doOnce) {
			doOnce = false;
			parentTfos.transitionOut();
			yield return new WaitForSeconds(1.5f);
			Destroy(parentTfos.gameObject);
			GameManager.startMainMenu ();
		}
	}
	
	void OnClick() {
		// this is getting called twice for some reason, ugh
		StartCoroutine (transOutDestroyAndGoToMainmenu ());
	}
	
}
