/*
 * Coordinates dialogue with the game flow. As a game-state observer it opens a DialogueBox window
 * on each of the listed pre-round, post-round and danger states. It destroys that window two
 * seconds after PLAY begins, or at once on other states. In Update it advances the game state once
 * the box reports that the level may start.
 */
using UnityEngine;
using LitJson;

public class DialogueManager : MonoBehaviour, IGameStateObserver {

    public GameObject dialogueBox;

    bool _enableDialogue = false;
	bool _readyToStartLevel = false;

    GameObject dbox;

    /// <summary>
    /// Set in Awake, so the most recently awakened manager is the one the boxes talk to.
    /// </summary>
    private static DialogueManager instance;

    public static DialogueManager Instance
    {
        get
        {
            return instance;
        }
		
    }
	
	public void updateGameState(GameStates state) {
		switch(state) {
				
			case GameStates.NORMAL_ROUND_PRE:
			case GameStates.NORMAL_ROUND_END:
			case GameStates.TEACH_SPELL_PRE:
			case GameStates.TEACH_SPELL_END:
			case GameStates.BONUS_PRE:
			case GameStates.BONUS_END:
			case GameStates.DANGER_PRE:
			case GameStates.DANGER_APPROACHING:
			case GameStates.BOSS_PRE:
			case GameStates.BOSS_END:
				
                _enableDialogue = true;
                // Cleared on each new dialogue state so a ready flag left from an earlier box
                // cannot skip this one.
                _readyToStartLevel = false;
                
				dbox = WindowManager.Instance.instantiateNGUI(dialogueBox, false, null);
				break;

			case GameStates.PLAY:
				_enableDialogue = false;
                
				Destroy(dbox, 2);
				break;
				
			default:
				_enableDialogue = false;
                
				Destroy(dbox);
				break;
		}
	}
    
    // Use this for initialization
    void Awake()
    {
        instance = this;
        GameState.attachObserver(this);
    }

    void OnDestroy() {
        GameState.detachObserver(this);
    }

    void Start() {
        
    }
    

    // Update is called once per frame
    void Update()
    {
         
		if(_enableDialogue && _readyToStartLevel) {
			// Cleared first so readyToGoNextState is called only once per dialogue.
			_enableDialogue = false;
            GameState.readyToGoNextState();
		}
    }

	public void setReadyToStartLevel(bool val) {
		_readyToStartLevel = val;
	}
	
    public bool getEnableDialogue() {
        return _enableDialogue;
    }
}
