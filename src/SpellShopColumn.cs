/*
 * Fills one shop column for its element. It sets the title, makes a tile per item of that element
 * under the column panel, and gives each tile its item and shop controller. The child grid then
 * lays the tiles out.
 */
using UnityEngine;

public class SpellShopColumn : MonoBehaviour {
	public Elements element;
	public GameObject spellSelectorPrefab;
	public ShopMenuController shopMenuController;
	public GameObject columnPanel;
	public UILabel elementTitle;

	void Start() {
		elementTitle.text = element.ToString();
		foreach(Item item in ItemDefinitions.getItemsByElement(element)) {
			GameObject spellSelectorInstance = Instantiate(spellSelectorPrefab) as GameObject;
			spellSelectorInstance.transform.parent = columnPanel.transform;
			spellSelectorInstance.GetComponent<SpellSelector>().item = item;
			spellSelectorInstance.GetComponent<SpellSelector>().shopMenuController = shopMenuController;
			spellSelectorInstance.transform.localPosition = Vector3.zero;
			spellSelectorInstance.transform.localScale = Vector3.one;
		}
		GetComponentInChildren<UIGrid>().Reposition();
	}
}
