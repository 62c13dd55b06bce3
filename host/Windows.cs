// Points WindowManager's window fields and DialogueManager's box at their prefabs.
using UnityEngine;
using static Build;

public static class Windows
{
	/// <summary>
	/// Called at the end of BuildGame, after Main has run Prefabs.RegisterAll, so the paths
	/// registered there are known when Load looks them up; both save-slot screens come from one
	/// builder and differ only in their path.
	/// </summary>
	public static void Assign(WindowManager windows, DialogueManager dialogue)
	{
		windows.mainMenuPrefab = Load("Scene/MainMenu");
		windows.shopWindowPrefab = Load("Scene/ShopWindow");
		windows.gameOverScreenPrefab = Load("Scene/GameOverWindow");
		windows.victoryScreenPrefab = Load("Scene/VictoryWindow");
		windows.endOfGameScreenPrefab = Load("Scene/EndOfGameWindow");
		windows.levelAnnouncementPrefab = Load("Scene/LevelAnnouncement");
		windows.howToPlayPrefab = Load("Scene/HowToPlay");
		windows.bonusEndPrefab = Load("Scene/BonusEndWindow");
		windows.pauseMenuPrefab = Load("Prefabs/GUI/PauseMenuScreen");
		windows.dangerPrefab = Load("Scene/DangerWindow");
		windows.bossVictoryScreenPrefab = Load("Scene/BossVictoryWindow");
		windows.loadSavedGameScreenPrefab = Load("Scene/LoadSavedGameScreen");
		windows.newGameSelectSaveSlotScreenPrefab = Load("Scene/NewGameSaveSlotScreen");
		dialogue.dialogueBox = Load("Scene/DialogueBox");
	}
}
