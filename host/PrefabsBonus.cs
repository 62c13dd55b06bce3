// Prefabs of the bonus rounds: the chest's parts (the opened chest left where it was hit, the text of
// the coins it gave) and the bonus-end window with its summary and its Shop and Continue buttons.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Bonus()
	{
		Engine.RegisterPrefab("Prefabs/Bonus/OpenChest", OpenChest);
		Engine.RegisterPrefab("Prefabs/Bonus/CoinsText", CoinsText);
		Engine.RegisterPrefab("Scene/BonusEndWindow", BonusEndWindow);
	}

	// The chest builder's bonus parts: a hit chest always drops its coins, shows their sum and opens.
	// Rounds 4 and 5 move chests with 2D moves (z 0): the hitbox reaches through the field's depth.
	static void ChestParts(EnemyBehavior chest)
	{
		BoxCollider box = chest.GetComponent<BoxCollider>();
		box.size = new Vector3(box.size.x, box.size.y, 1000);
		chest.dropPrefab = Load("Prefabs/Coin");
		chest.probabilityOfDrop = 1f;
		chest.coinsTextPrefab = Load("Prefabs/Bonus/CoinsText");
		chest.deathEffectPrefab = Load("Prefabs/Bonus/OpenChest");
	}

	static GameObject OpenChest()
	{
		GameObject chest = Obj("OpenChest");
		chest.AddComponent<tk2dSprite>();
		ScaleLoop loop = chest.AddComponent<ScaleLoop>();
		loop.chestScaleTime = 0.5f;
		loop.chestScaleEaseType = iTween.EaseType.easeInOutSine;
		loop.chestScaleMultiplier = new Vector3(1.1f, 1.1f, 1);
		chest.AddComponent<PooledGameObject>();
		return chest;
	}

	// Rises from the opened chest, then fades away.
	static GameObject CoinsText()
	{
		tk2dTextMesh text = Text(null, "CoinsText", "");
		text.gameObject.AddComponent<MoveUpwards>().moveSpeed = 30;
		FadeTextMesh fade = text.gameObject.AddComponent<FadeTextMesh>();
		fade.textMesh = text;
		fade.timeToWaitBeforeFading = 2f;
		fade.fadeAmountPerFrame = 1f;
		fade.destroyGameObjectAfter = true;
		return text.gameObject;
	}

	// Shown over the field (a child of the main camera) when the bonus round ends.
	static GameObject BonusEndWindow()
	{
		GameObject window = Obj("BonusEndWindow", null, 320, 480, 50);
		window.AddComponent<BonusEndWindowButtonController>();
		Label(window, "Title", "Bonus Round", 0, 200);
		BonusRoundSummary summary = window.AddComponent<BonusRoundSummary>();
		summary.label = Label(window, "Summary", "", 0, 100);
		summary.SuccessText = new[] { "Jackpot! The gold is yours!", "Nice shot! Enjoy the prize!" };
		summary.FailText = new[] { "Missed! Maybe next time...", "Too bad, the chest got away!" };
		summary.winParticles = Particles("WinParticles");
		summary.winParticles.transform.parent = window.transform;
		summary.winParticles.SetActive(false);
		Button(window, "ShopButton", "Shop", window, "Shop", -120, -100);
		Button(window, "ContinueButton", "Continue", window, "Continue", 120, -100);
		return window;
	}
}
