/*
 * Something touchable: a centre point, a radius and a touch-phase callback.
 */
using UnityEngine;

public interface ITouchable
{
	Vector2 getPoint();
	float getRadius();
	void onTouch(Vector2 worldPoint, TouchPhase phase);
}
