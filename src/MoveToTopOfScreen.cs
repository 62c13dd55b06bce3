/*
 * At Start, places the object at the world point under the top-left screen corner, then raises it
 * by offsetOnY world units.
 */
using UnityEngine;

public class MoveToTopOfScreen : MonoBehaviour {

	public int offsetOnY = 50;
	private int yPosition = 1000;

	void Start () {
		this.yPosition = Screen.height;
		Vector3 newPos = new Vector3(0, this.yPosition, 0);
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos += new Vector3(0, this.offsetOnY, 0);
		transform.position = newPos;
	}
}
