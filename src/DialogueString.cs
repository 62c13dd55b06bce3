/*
 * Holds one dialogue line as a speaker name and its text, both fixed at construction.
 */
using UnityEngine;

public class DialogueString {
	
    private string speakerName;
    private string speakerText;
	
	public DialogueString(string name, string text) {
        speakerName = name;
        speakerText = text;
	}
	
	public string getName() {
		return speakerName;
	}
	
	public string getText() {
		return speakerText;		
	}
	
}
