/*
 * Contract for slots that take a snapped item and report their snap radius.
 */
using UnityEngine;

public abstract class BaseItemSelectSlot : MonoBehaviour {
	public abstract void onSnap(Item item);
	public abstract float getSnapRadius();
}
