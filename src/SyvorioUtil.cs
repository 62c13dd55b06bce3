using UnityEngine;

public class SyvorioUtil {

	//takes touch and makes it a Vector3. Make Vector3 a public var FIRST.
	public static Vector3 getMouse() {
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	public static void changeX(ref Vector3 vector, float x) {
		vector.Set(x, vector.y, vector.z);
	}

	public static void changeY(ref Vector3 vector, float y) {
		vector.Set(vector.x, y, vector.z);
	}

	public static void changeZ(ref Vector3 vector, float z) {
		vector.Set(vector.x, vector.y, z);
	}
}
