using UnityEngine;

public class BackButton : MonoBehaviour {

	void OnClick() {
		// right now this just destroys the parent
		Destroy(transform.parent.gameObject);
	}
	
}
