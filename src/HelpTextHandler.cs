/*
 * Shows the tutorial hint while the state is TEACH_SPELL and destroys its GameObject when notified
 * of any other state.
 */
using UnityEngine;

public class HelpTextHandler : MonoBehaviour, IGameStateObserver {
	
	// use textmesh for bitmap font and label for True font
	public tk2dTextMesh text;			// bitmap font
	public UILabel label;				// true font
	
	public UISprite background;
	
	public float transitionTime;
	
	private Vector3 ogTextLocalPos;
	
	public void updateGameState(GameStates state)
	{			
		switch(state)
		{
		case GameStates.TEACH_SPELL :
			break;
		default :
			if (gameObject)
				Destroy (gameObject);
			break;
		}
	}
	
	void Awake()
	{
		// attachObserver reports the current state at once, so an instance created outside
		// TEACH_SPELL destroys itself right away.
		GameState.attachObserver(this);
	}
	
	void OnDestroy()
	{
		GameState.detachObserver(this);
	}
	
	void Start()
	{
		GameStates state = GameState.getCurrentGameState();
		if (state == GameStates.TEACH_SPELL)
		{
			// One owned spell or none gets the aiming hint; more get the select-and-tap hint.
			if (Inventory.Instance.getOwnedItems().Count <= 1)
			{
				setText("Drag back to aim, hold to charge, and release to shoot!");
			}
			else
			{
				setText("Tap spell to select and tap screen to shoot!");
			}
		}
	}

	private void setText(string words)
	{
		if (text != null)
		{
			text.text = words;
			text.Commit();
		}
		else if (label != null)
		{
			label.text = words;
		}
	}
}
