/*
 * Fills the victory window for an unlocked item with its prefixed name, its description and its
 * inventory sprite. Commit rebuilds each tk2d text mesh after its text changes.
 */
using UnityEngine;

public class VictoryWindowContent : MonoBehaviour {
    public tk2dTextMesh unlockMessage;
    public tk2dTextMesh itemDescription;
    public tk2dSprite itemImage;

    public static string UNLOCK_MESSAGE_PRE = "You unlocked ";
	public void setContent(Item item) {
        unlockMessage.text = UNLOCK_MESSAGE_PRE + item.getName();
        unlockMessage.Commit();

        itemDescription.text = item.getDescription();
        itemDescription.Commit();

        itemImage.spriteId = item.getInventorySpriteId();
	}
	
}
