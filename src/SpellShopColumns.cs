/*
 * Builds the shop's columns at start. It removes the children already under this object, then
 * makes one column per Elements value, each with its element and the shop controller set. The grid
 * here then arranges the columns.
 */
using UnityEngine;
using System;

public class SpellShopColumns : MonoBehaviour  {
	public GameObject spellShopColumnPrefab;
	public ShopMenuController shopMenuController;

	void Start() {
		// Cleanup placeholder children
		foreach(Transform child in transform) {
			Destroy(child.gameObject);
		}

		// for every key in Elements, make new ones!
		foreach(Elements element in Enum.GetValues(typeof(Elements))) {
			GameObject spellShopColumnObj = Instantiate(spellShopColumnPrefab) as GameObject;
			spellShopColumnObj.GetComponent<SpellShopColumn>().element = element;
			spellShopColumnObj.GetComponent<SpellShopColumn>().shopMenuController = shopMenuController;
			spellShopColumnObj.transform.parent = this.transform;
			// Reset after parenting; the grid's Reposition then places each column.
			spellShopColumnObj.transform.localPosition = Vector3.zero;
			spellShopColumnObj.transform.localScale = Vector3.one;
		}
		GetComponent<UIGrid>().Reposition();
	}
}
