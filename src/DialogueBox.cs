/*
 * Shows one scripted conversation for the current game state. Awake picks a dialogue key from the
 * state and a category and index from the stage, loads those lines from the shared JSON into a
 * LevelDialogue queue, and shows the first. While DialogueManager allows dialogue, each mouse
 * release in Update shows the next line. When the queue runs out, no dialogue exists or the JSON
 * lookup fails, the box tells DialogueManager the level may start and destroys itself.
 * initializeJsonData must run before any box awakes, because readJSONDialogue indexes the static
 * jsonData directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class DialogueBox : MonoBehaviour {
	
    private const string START_DIALOGUE = "start_dialogue";
    private const string END_DIALOGUE = "end_dialogue";
    private const string BEFORE_DANGER_DIALOGUE = "before_danger_dialogue";
    private const string DANGER_DIALOGUE = "danger_dialogue";
	
	private const string SPEAKER = "speaker";
	private const string TEXT = "text";
	
	private const string TUTORIAL_STAGES = "tutorial_stages";
	private const string BOSS_STAGES = "boss_stages";
	private const string BONUS_STAGES = "bonus_stages";
	private const string NORMAL_STAGES = "normal_stages";
	
	public UILabel speakerName;
    public UILabel speakerText;

    public UISprite portrait;

    public GameObject portraitWindow;
    public GameObject textWindow;

    LevelDialogue levelDialogue;

    bool isDismissed = false;
    bool enableClick = false;

	bool DestroyMeCalled = false;
	
	/// <summary>
	/// Parsed dialogue script shared by every box; it is loaded once and then kept.
	/// </summary>
	static JsonData jsonData = null;
	
	void Awake() {
        enableClick = false;
        isDismissed = false;
		
		readJSONDialogue();
	}
	
	void DestroyMe() {
		Destroy(gameObject);
	}
	
	void Update () {
		
        enableClick = true;

		// levelDialogue stays null when the category has no entry for the index, so that case is
		// dismissed on the first frame.
		if(levelDialogue != null) {
            if (enableClick && DialogueManager.Instance.getEnableDialogue() && Input.GetMouseButtonUp(0)) {
				
                DialogueString nextString = levelDialogue.getNextDialogStringAndRemove();
                // A null line means the queue is empty and the conversation is over.
                if (nextString != null) {
                    setNameAndText(nextString.getName(), nextString.getText());
                    setPortrait(nextString.getName());
                } else {
                    DialogueManager.Instance.setReadyToStartLevel(true);
                    isDismissed = true;
                }
			}
		}
		else {
            DialogueManager.Instance.setReadyToStartLevel(true);
            isDismissed = true;
		}
		
		// A NONE game state ends the conversation even if lines remain.
		if(GameState.getCurrentGameState() == GameStates.NONE) {
			isDismissed = true;
		}

		if (isDismissed) {
            DestroyMe();
		}
		
	}
	
	void setPortrait(string name) {
	    
		if(portrait != null) {
            // The portrait sprite is looked up by the speaker's name, so sprite names must match
            // speaker names.
            portrait.spriteName = name;
        }
	}
	
	void setName(string name) {
        speakerName.text = name;
	}
	
	void setText(string text) {	
        speakerText.text = text;
	}
    
	void setNameAndText(string name, string text) {
        setName(name);
        setText(text);
    }
	
	public static void initializeJsonData()
	{
		// Loads and parses Resources JSON/dialogue_script only on the first call; later calls
		// reuse jsonData.
		if (jsonData == null)
		{
			string JSONpath = "JSON/dialogue_script";
			TextAsset targetFile = (TextAsset)Resources.Load(JSONpath, typeof(TextAsset));
			jsonData = JsonMapper.ToObject(targetFile.text);
		}
	}

	void readJSONDialogue() {
        string speaker, text, level;
		LevelType levType;
		int levNum = 0;
		
		int levStringCount;
		int dialogStringCount;
		
		string key = null;
		// States outside these four groups leave key null.
		switch (GameState.getCurrentGameState()) {
			case GameStates.NORMAL_ROUND_PRE:
			case GameStates.TEACH_SPELL_PRE:
			case GameStates.BONUS_PRE:
			case GameStates.BOSS_PRE:
				key = START_DIALOGUE;
				break;
			case GameStates.NORMAL_ROUND_END:
			case GameStates.TEACH_SPELL_END:
			case GameStates.BONUS_END:
			case GameStates.BOSS_END:
				key = END_DIALOGUE;
				break;
			case GameStates.DANGER_PRE:
				key = BEFORE_DANGER_DIALOGUE;
				break;
			case GameStates.DANGER_APPROACHING:
				key = DANGER_DIALOGUE;
				break;
		}
		
		// Normal stages are indexed from zero, so stage 3 reads entry 2.
		levNum = StageManager.getCurrentStageNum() - 1;
		if(StageManager.isCurrentlyTutorialStage() || GameState.getCurrentGameState() == GameStates.TEACH_SPELL_PRE || GameState.getCurrentGameState() == GameStates.TEACH_SPELL_END) {
			level = TUTORIAL_STAGES;
			levType = LevelType.TUTORIAL;
			
			// Tutorial dialogue has two entries: stage 1 or lower uses entry 0, and later tutorial
			// stages use entry 1.
			levNum = StageManager.getCurrentStageNum() <= 1 ? 0 : 1;
			
			Debug.Log("currStageNum -> " + StageManager.getCurrentStageNum());
		}
		else if(StageManager.isCurrentlyBonusStage || GameState.getCurrentGameState() == GameStates.BONUS_PRE) {
			level = BONUS_STAGES;
			levType = LevelType.BONUS;
			levNum = 0;
		}
		else if(StageManager.isCurrentlyBossStage) {
			level = BOSS_STAGES;
			levType = LevelType.BOSS;			
			levNum = StageManager.getCurrentBossStageNum();
		}
		else {
			level = NORMAL_STAGES;
			levType = LevelType.NORMAL;
		}
					
		Debug.Log("DIALOGUE: lvlType -> " + level + ", lvlType# -> " + levType + ", lvlNum -> " + levNum);

		try {
 			// Expected layout: a category array, then a per-level object, then the key holding an
 			// array of objects with speaker and text fields.
 			levStringCount = jsonData[level].Count;
			if(levNum < levStringCount) {
				levelDialogue = new LevelDialogue(levNum, levType);
				dialogStringCount = jsonData[level][levNum][key].Count;
				if(dialogStringCount > 0) {

					// set dialogue box active here so that talk box doesn't appear without any talking
					foreach(Transform child in transform) {
						child.gameObject.SetActive(true);
					}
					
	 				for(int i = 0; i < dialogStringCount; i++) {
						speaker = (string) jsonData[level][levNum][key][i][SPEAKER];
						text	= (string) jsonData[level][levNum][key][i][TEXT];
						
						levelDialogue.addDialogString(speaker, text);
	 				}
	 				// The first line is shown immediately; later lines advance on click in Update.
	 				DialogueString new_string = levelDialogue.getNextDialogStringAndRemove();
	 				setNameAndText(new_string.getName(), new_string.getText());
	 				setPortrait(new_string.getName());
 				}
 				else {
 					DialogueManager.Instance.setReadyToStartLevel(true);
        			DestroyMe();
 				}
			}
		} catch(KeyNotFoundException) {
			Debug.Log("KEY NOT FOUND!");
			DialogueManager.Instance.setReadyToStartLevel(true);
       		DestroyMe();
		} catch(ArgumentOutOfRangeException) {
			Debug.Log("This code is complete and utter shit.");
			DialogueManager.Instance.setReadyToStartLevel(true);
        	DestroyMe();
		}
	}

}
