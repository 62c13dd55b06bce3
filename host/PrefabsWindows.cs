// Prefabs of the game's windows: game over (Retry, Main Menu), the load-saved-game screen that Continue
// opens, the pause menu with its debug options, and the end-of-game window.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Windows()
	{
		Engine.RegisterPrefab("Scene/GameOverWindow", GameOverWindow);
		Engine.RegisterPrefab("Scene/LoadSavedGameScreen", () => SaveSlotScreen("LoadSavedGameScreen", "Continue: choose a save slot", true));
		Engine.RegisterPrefab("Prefabs/GUI/PauseMenuScreen", PauseMenuScreen);
		Engine.RegisterPrefab("Scene/EndOfGameWindow", EndOfGameWindow);
	}

	// Shown in front of the field (under the main camera); the buttons call the controller's
	// MainMenu and Retry.
	static GameObject GameOverWindow()
	{
		GameObject window = Obj("GameOverWindow", null, 320, 480);
		window.AddComponent<AudioSource>();
		window.AddComponent<GameOverButtonController>();
		Label(window, "Title", "Game Over", 0, 150);
		Button(window, "RetryButton", "Retry", window, "Retry", 0, 0);
		Button(window, "MainMenuButton", "Main Menu", window, "MainMenu", 0, -100);
		return window;
	}

	// Under the NGUI anchor, in place of the HUD it hides; the debug options show in debug mode only.
	static GameObject PauseMenuScreen()
	{
		GameObject screen = Obj("PauseMenuScreen");
		PauseMenu menu = screen.AddComponent<PauseMenu>();
		Label(screen, "Title", "Paused", 0, 300);
		GameObject manager = Engine.LiveObjects().Find(go => go.GetComponent<GameManager>() != null);
		Button(screen, "ResumeButton", "Resume", manager, "unPauseGame", 0, 180);
		Button(screen, "MainMenuButton", "Main Menu", null, null, 0, 100).AddComponent<MainMenuButton>();

		GameObject debug = menu.DebugMenuOptions = Obj("DebugMenuOptions", screen, 0, -60);
		Button(debug, "GetHeartsButton", "+1 Life", null, null, -110, 0).AddComponent<GetHeartsButton>();
		Button(debug, "GetMoneyButton", "+1000 Coins", null, null, 110, 0).AddComponent<GetMoneyButton>();
		Button(debug, "NextBossButton", "Next Boss", null, null, -110, -80).AddComponent<NextBossButton>();
		Button(debug, "NextBonusButton", "Next Bonus", null, null, 110, -80).AddComponent<NextBonusButton>();
		GameObject zeroCD = Button(debug, "ToggleZeroCooldownButton", "Zero Cooldown", null, null, -110, -160);
		zeroCD.AddComponent<ToggleZeroCooldownButton>().zeroCDRadio = Sprite(zeroCD, "ZeroCDRadio", "Dark", -80, 0).gameObject.AddComponent<ZeroCDRadio>();
		GameObject debugText = Button(debug, "ToggleDebugTextButton", "Debug Text", null, null, 110, -160);
		debugText.AddComponent<ToggleDebugTextButton>().dbgTxtRadio = Sprite(debugText, "DebugTextRadio", "Dark", -80, 0).gameObject.AddComponent<DebugTextRadio>();
		return screen;
	}

	// In front of the field; a click anywhere on it goes back to the main menu.
	static GameObject EndOfGameWindow()
	{
		GameObject window = Obj("EndOfGameWindow", null, 320, 480);
		Box(window, 640, 960);
		window.AddComponent<EndOfGameScreenButtonController>();
		Label(window, "Title", "The End", 0, 150);
		Label(window, "Text", "You have defeated every foe! Tap to return to the main menu.", 0, 0);
		return window;
	}
}
