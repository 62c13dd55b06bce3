// Stand-in for the Unity 4 engine (UnityEngine): Camera (Camera.main; 2D Toolkit style point conversions, one world unit a pixel, position = bottom-left of the view). Not the real engine.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (Component c in go.components) if (c is Camera cam && cam.enabled && !cam.destroyed) return cam;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) { return p + transform.position; }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p - transform.position; }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(WorldToScreenPoint(p)); }
	}
}
