/*
 * Singleton that dispatches touches to registered ITouchable objects. Each frame every active
 * touch is converted to world space with Camera.main and passed, with its phase, to each touchable
 * whose circle (getPoint, getRadius) contains it. mouseTouch maps mouse button 0 to the same
 * phases and dispatches over a copy of the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public static TouchController Instance;
	private List<ITouchable> touchables;
	
	void Awake()
	{
		// Set in Awake so objects that register in Start find it; a later instance replaces it.
		Instance = this;
		touchables = new List<ITouchable>();
	}
	
	private Vector2 lastMouseWorldPos = Vector2.zero;
	
	void Update()
	{
		mobileTouch();
	}	
	
	private void mobileTouch()
	{
		foreach(Touch touch in Input.touches)
		{
			// This loop runs over the live list, so onTouch must not register or unregister, or
			// the enumerator throws.
			foreach(ITouchable touchable in touchables)
			{
				Vector2 worldTouchPoint = (Vector2)Camera.main.ScreenToWorldPoint(touch.position);
				if(isTouchableTouched(worldTouchPoint, touchable))
				{
					touchable.onTouch(worldTouchPoint, touch.phase);
				}
			}
		}
	}
	
	private void mouseTouch()
	{
		List<ITouchable> touchablesCopy = new List<ITouchable>(touchables);
		Vector2 worldTouchPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		TouchPhase phase = TouchPhase.Canceled;
		bool breakout = false;
		if(Input.GetMouseButtonDown(0))
		{
			lastMouseWorldPos = worldTouchPoint;
			phase = TouchPhase.Began;
		}
		else if(Input.GetMouseButton(0))
		{
			// Stationary only when the world position is exactly the same as on the previous
			// frame.
			phase = lastMouseWorldPos == worldTouchPoint ? TouchPhase.Stationary : TouchPhase.Moved;
			lastMouseWorldPos = worldTouchPoint;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			phase = TouchPhase.Ended;
		}
		else
		{
			return;
		}
		
		foreach(ITouchable touchable in touchablesCopy)
		{
			if(isTouchableTouched(worldTouchPoint, touchable))
			{
				touchable.onTouch(worldTouchPoint, phase);
			}
		}
	}
	
	private bool isTouchableTouched(Vector2 touchPos, ITouchable touchable)
	{
		return isWithinTouchRadius(touchPos, touchable.getPoint(), touchable.getRadius());
	}
	
	private bool isWithinTouchRadius(Vector2 touchPos, Vector2 center, float radius)
	{
		// The check is inclusive: a touch at (60, 80) against center (0, 0) and radius 100 counts
		// as a hit.
		return Vector2.Distance(touchPos, center) <= radius;
	}
	
	public void register(ITouchable touchObject)
	{
		touchables.Add(touchObject);
	}
	
	public void unregister(ITouchable touchObject)
	{
		touchables.Remove(touchObject);
	}
}
