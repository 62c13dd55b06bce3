// Prefabs of a won level: the victory window over the field (a child of the main camera) with the
// stage title, the kill summary, the summary lines (accuracy, lives, reward), the coins earned, the
// count of spells now affordable, and its Shop and Continue buttons.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Level()
	{
		Engine.RegisterPrefab("Scene/VictoryWindow", VictoryWindow);
		Engine.RegisterPrefab("Prefabs/GUI/KillSummaryLine", KillSummaryLinePrefab);
		Engine.RegisterPrefab("Prefabs/GUI/SummaryTextLine", SummaryTextLine);
	}

	static GameObject VictoryWindow()
	{
		GameObject window = Obj("VictoryWindow", null, 320, 480, 50);
		window.AddComponent<VictoryWindowButtonController>();
		window.AddComponent<VictoryScreen>().headerText = Label(window, "Header", "Victory!", 0, 420);

		GameObject summaryGO = Obj("SummaryText", window, 0, 0);
		summaryGO.AddComponent<AudioSource>();
		SummaryText summary = summaryGO.AddComponent<SummaryText>();
		summary.levelText = Label(summaryGO, "LevelText", "", 0, 370);
		summary.summaryTextPrefab = Load("Prefabs/GUI/SummaryTextLine");

		Obj("KillSummary", window, -300, 100).AddComponent<KillSummary>().killSummaryLinePrefab = Load("Prefabs/GUI/KillSummaryLine");

		VictoryCoinRewardText reward = Obj("CoinReward", window, 0, -320).AddComponent<VictoryCoinRewardText>();
		reward.text = Label(reward.gameObject, "Label", "");

		GameObject shop = Button(window, "ShopButton", "Shop", window, "Shop", -120, -400);
		newItemsIcon icon = Obj("NewItemsIcon", shop, 90, 30).AddComponent<newItemsIcon>();
		icon.sprite = Sprite(icon.gameObject, "Badge", "new_items");
		icon.text = Label(icon.gameObject, "Count", "");
		Button(window, "ContinueButton", "Continue", window, "Continue", 120, -400);
		return window;
	}

	// One row of the kill summary: the dead enemy's head and "x N".
	static GameObject KillSummaryLinePrefab()
	{
		GameObject line = Obj("KillSummaryLine");
		KillSummaryLine summaryLine = line.AddComponent<KillSummaryLine>();
		summaryLine.deadHeadSprite = Sprite(line, "DeadHead", "dead skeleton", -60, 0);
		summaryLine.killCountText = Label(line, "KillCount", "", 40, 0);
		return line;
	}

	// One summary line; it sits where it is shown (world, the window being over the field at 0,0),
	// each next line 50 lower.
	static GameObject SummaryTextLine()
	{
		return Text(null, "SummaryLine", "", 320, 780).gameObject;
	}
}
