/*
 * A singleton element-selection bar. On Start it registers for game-state changes and spawns one
 * ElementSelector per Elements value in a centred row. Each state change shows or hides the arcane
 * (NORMAL) and the other element buttons, based on the state and the number of owned items, and
 * sets the Inventory's active element. Every frame it moves the selection off a spell that is on
 * cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemMenu : MonoBehaviour, IGameStateObserver { 

	private static ItemMenu instance;
	public static ItemMenu Instance { 
		get { 
			return ItemMenu.instance; 
		}
	}
	public ElementSelector elementSelectorPrefab;
	public List<ElementSelector> buttons = new List<ElementSelector>();
	
	public float buttonSpacing;

	public void updateGameState(GameStates state) {
		switch(state) {
		case GameStates.PLAY:
		case GameStates.BOSS_PRE:
		case GameStates.BOSS_ROUND:
		case GameStates.PRE_GAME:
			// With a single owned item, only the arcane button is shown. These states always
			// revert the selection to NORMAL.
			if(Inventory.Instance.getOwnedItems().Count == 1) {
				disableElements();
			} else {
				enableElements();
			}
			Inventory.Instance.setActiveElement(Elements.NORMAL);
			enableArcane();
			break;

		case GameStates.BONUS_ROUND:
			Inventory.Instance.setActiveElement(Elements.NORMAL);
			disableElements();
			break;
		case GameStates.TEACH_SPELL:
			if(Inventory.Instance.getOwnedItems().Count == 1) {
				Inventory.Instance.setActiveElement(Elements.NORMAL);
				disableElements();
				enableArcane();
			} else {
				// With more than one item owned, teaching clears the selection and hides arcane,
				// so the player must pick an element spell.
				Inventory.Instance.activeItem = null;
				enableElements();
				disableArcane();	
			}
			break;
		}
	}
	
	void Awake() {
		ItemMenu.instance = this;
	}

	void Start () {
		GameState.attachObserver(this);
		createMenu();

		Transition_FromOffScreen t = gameObject.GetComponent<Transition_FromOffScreen>();
		Vector3 hidePos = t.hidePosition;
		// After createMenu has centred the bar, the transition's hide and show positions take its
		// local x and keep their own y and z.
		t.hidePosition = new Vector3(this.transform.localPosition.x, hidePos.y, hidePos.z);

		Vector3 showPos = t.showPosition;
		t.showPosition = new Vector3(this.transform.localPosition.x, showPos.y, showPos.z);
	}

	void OnDestroy() {
		GameState.detachObserver(this);
	}
	
	private void createMenu() {


		System.Array orderArray = System.Enum.GetValues(typeof(Elements));
		float buttonWidth = 0;

		foreach (Elements element in orderArray) {

			ElementSelector instance = 
				Instantiate(elementSelectorPrefab, transform.position, Quaternion.identity) as ElementSelector;

			instance.setup(element);
			instance.transform.parent = this.transform;

			if(buttonWidth == 0) {
				// The width is measured once, from the first button's background bounds, and
				// reused for every button.
				buttonWidth = instance.background.renderer.bounds.extents.x * 2; 
			}

			// Buttons are offset by their enum value. With five elements, width 100 and spacing
			// 20, the offsets are 0, 120, 240, 360 and 480. The parent then moves left by 4 * 120
			// / 2 = 240 to centre them.
			instance.transform.localPosition += new Vector3((buttonWidth + this.buttonSpacing) * (int)element, 0, 0);
			this.buttons.Add(instance);			
		}

		// Center it.
		this.transform.position -= new Vector3( ((orderArray.Length-1) * (buttonWidth + this.buttonSpacing)) / 2, 0, 0 );
	}
	
	private void setupShopMode() {}

	private void setupPlayMode() {}
	
	void Update() {
		Item activeItem = Inventory.Instance.getActiveItem();
		if(activeItem != null){
			// A spell on cooldown is deselected. In tutorial stage 2 the active item is cleared;
			// everywhere else the selection returns to NORMAL.
			if(activeItem.isOnCoolDown()){
				if (StageManager.isCurrentlyTutorialStage() && StageManager.getCurrentTutorialStageNum () == 2)
				{
					Inventory.Instance.activeItem = null;
				}
				else
				{
					Inventory.Instance.setActiveElement(Elements.NORMAL);
				}
			}
		}
		if (GameManager.needTeachSpell2) {
			disableElements();
		}
	}

	private void enableElements() {
		foreach (ElementSelector button in this.buttons) {
			button.gameObject.SetActive(true);
			button.updateButtonContents();
		}
	}

	private void disableElements() {
		foreach (ElementSelector button in this.buttons) {
			if (button.getElement() != Elements.NORMAL) {
				button.gameObject.SetActive(false);
			}
		}
	}

	private void enableArcane() {
		foreach (ElementSelector button in this.buttons) {
			if (button.getElement() == Elements.NORMAL) {
				button.gameObject.SetActive(true);
			}
		}
	}

	private void disableArcane() {
		foreach (ElementSelector button in this.buttons) {
			if (button.getElement() == Elements.NORMAL) {
				button.gameObject.SetActive(false);
			}
		}
	}

	private void disableAll() {
		disableElements();
		disableArcane();
	}
	
}
