/*
 * A first-in, first-out queue of dialogue lines for one level; lines come out in the order they
 * were added, and null signals that the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelDialogue {
	
	private int levelNum;
	private LevelType levelType;

	private List<DialogueString> dialogueList;
	
	public LevelDialogue(int level, LevelType levType){
		levelNum = level;
		levelType = levType;
		
		dialogueList = new List<DialogueString>();
	}

	public void addDialogString(string name, string text) {
		if(dialogueList != null) {
			dialogueList.Add(new DialogueString(name, text));
		}
	}
	
	public DialogueString getNextDialogStringAndRemove() {
		DialogueString dialogString = null;
		
		if(dialogueList.Count > 0) {
			dialogString = dialogueList[0];
			dialogueList.RemoveAt(0);
		}
		return dialogString;
	}
}
