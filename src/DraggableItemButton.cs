/*
 * Lets the player drag an item button onto item slots. A press within touchRadius world units of
 * the button starts a drag, and the button follows the pointer while the button is held. On
 * release, the item is offered to each slot within that slot's snap radius. setSnappables must be
 * called before a drag ends, because the release step walks that list.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class DraggableItemButton: MonoBehaviour {
	
    public Item item;

    private bool isBeingDragged = false;
    public float touchRadius = 50f;

    private List<BaseItemSelectSlot> snappables;
	
	public void setSnappables(List<BaseItemSelectSlot> snappables) {
		this.snappables = snappables;
	}
	
	void Update() {
        if (Input.GetMouseButtonDown(0)) {
            isBeingDragged = isWithinRadius(transform.position, touchRadius);
        }
        else if (isBeingDragged && Input.GetMouseButton(0)) {
            Vector3 movePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            movePoint.z = -9;
            transform.position = movePoint;
        }
        else if (isBeingDragged && Input.GetMouseButtonUp(0)) {
            isBeingDragged = false;
            foreach(BaseItemSelectSlot slot in snappables) {
                if(isWithinRadius(slot.transform.position, slot.getSnapRadius())) {
                    slot.onSnap(item);
                    // Each slot in range receives onSnap; when several are in range, the button
                    // ends up on the last one.
                    transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, transform.position.z) ;
                }
            }
        }
	}

    private bool isWithinRadius(Vector2 position, float radius) {
        Vector2 currentPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        return (Vector2.Distance(position, currentPosition) <= radius);
    }
}
