// Prefabs of the boot and the main menu: the main menu window, options, the exit dialog, and the
// pieces scene 1 itself points at (reticle, transition square, shared particles, element selector,
// the pooled hit number and coin).
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	/// <summary>
	/// Prefabs.RegisterAll finds this method through reflection only by its Register_ prefix, so
	/// renaming it without that prefix would stop the menu prefabs from being registered.
	/// </summary>
	static void Register_Menu()
	{
		Engine.RegisterPrefab("Scene/MainMenu", MainMenuWindow);
		Engine.RegisterPrefab("Prefabs/Options", OptionsWindow);
		Engine.RegisterPrefab("Prefabs/ExitAppDialogue", ExitDialogue);
		Engine.RegisterPrefab("Prefabs/Reticle", Reticle);
		Engine.RegisterPrefab("Prefabs/Square", Square);
		// The three particle paths share one builder; only the object's name differs.
		Engine.RegisterPrefab("Prefabs/Particles/RainbowStars", () => Particles("RainbowStars"));
		Engine.RegisterPrefab("Prefabs/Particles/BlackStars", () => Particles("BlackStars"));
		Engine.RegisterPrefab("Prefabs/Particles/GroundFrost", () => Particles("GroundFrost"));
		Engine.RegisterPrefab("Prefabs/ElementSelector", ElementSelectorButton);
		Engine.RegisterPrefab("Prefabs/GotHit", HitNumber);
		Engine.RegisterPrefab("Prefabs/Coin", CoinDrop);
	}

	static GameObject Square()
	{
		// The square's size comes from the 65 by 65 local scale set below, not from the sprite.
		GameObject square = Sprite(null, "Square", "square").gameObject;
		square.transform.localScale = new Vector3(65, 65, 1);
		return square;
	}

	static GameObject MainMenuWindow()
	{
		GameObject menu = Obj("MainMenu", null, 320, 480);
		menu.AddComponent<Transition_FromOffScreen>().fromDirection = Transition_FromOffScreen.FromDirection.TOP;
		menu.AddComponent<MainMenu>();
		Tk2dButton(menu, "NewGameButton", "New Game", menu, "startGame", 0, 100);
		GameObject cont = Tk2dButton(menu, "ContinueButton", "Continue", menu, "continueGame", 0, 20);
		cont.AddComponent<ContinueButton>();
		Tk2dButton(menu, "OptionsButton", "Options", menu, "Options", 0, -60);
		// A null caption makes Pressable add no tk2d text, so the NGUI label added here is the
		// only caption, and DebugButton rewrites it.
		GameObject debug = Tk2dButton(menu, "DebugButton", null, menu, "toggleDebugGame", 0, -140);
		debug.AddComponent<DebugButton>().debugText = Label(debug, "Label", "Debug: OFF");
		return menu;
	}

	static GameObject OptionsWindow()
	{
		GameObject options = Obj("Options");
		Label(options, "Title", "Options", 0, 200);
		// AudioController.Instance is read when this prefab is first built, so the controller must
		// already exist by then, or the .gameObject access fails.
		Button(options, "MuteButton", "Sound Effects On/Off", AudioController.Instance.gameObject, "ToggleMuteEffects", 0, 100);
		// With both target and function null, Button adds no UIButtonMessage, which leaves the
		// press to the component added on this line.
		Button(options, "DeveloperPageButton", "More Games", null, null, 0, 0).AddComponent<DeveloperPageButton>();
		Button(options, "BackButton", "Back", null, null, 0, -100).AddComponent<BackButton>();
		return options;
	}

	static GameObject ExitDialogue()
	{
		GameObject dialog = Obj("ExitAppDialogue");
		dialog.AddComponent<Transition_FromOffScreen>().fromDirection = Transition_FromOffScreen.FromDirection.TOP;
		dialog.AddComponent<ExitSpellSiegeDialogue>();
		Label(dialog, "Question", "Exit the game?", 0, 100);
		// Both buttons share QuitButtons; only isQuit tells Yes from No.
		Button(dialog, "YesButton", "Yes", null, null, -120, 0).AddComponent<QuitButtons>().isQuit = true;
		Button(dialog, "NoButton", "No", null, null, 120, 0).AddComponent<QuitButtons>().isQuit = false;
		return dialog;
	}

	static GameObject Reticle()
	{
		GameObject reticle = Obj("Reticle");
		Crosshair crosshair = reticle.AddComponent<Crosshair>();
		crosshair.outer = Obj("Outer", reticle).AddComponent<SmoothMoves.Sprite>();
		crosshair.inner = Obj("Inner", reticle).AddComponent<SmoothMoves.Sprite>();
		crosshair.rotationRate = 180;
		crosshair.Color_IgnoreAlpha = Color.white;
		return reticle;
	}

	static GameObject Particles(string name)
	{
		// BonusEndWindow also uses this builder, then reparents the result and deactivates it.
		GameObject go = Obj(name);
		go.AddComponent<ParticleEmitter>();
		Obj("System", go).AddComponent<NcParticleSystem>();
		return go;
	}

	static GameObject ElementSelectorButton()
	{
		GameObject root = Obj("ElementSelector");
		ElementSelector selector = root.AddComponent<ElementSelector>();
		GameObject background = Obj("Background", root);
		Box(background, 100, 100);
		background.AddComponent<MeshRenderer>();
		selector.background = background.AddComponent<tk2dSprite>();
		// The collider, sprite and button all sit on the background child, and the button sends
		// "onPress" to the root, where the ElementSelector is.
		tk2dButton button = background.AddComponent<tk2dButton>();
		button.targetObject = root;
		button.messageName = "onPress";
		selector.spellIcon = Obj("SpellIcon", root).AddComponent<tk2dSprite>();
		selector.cooldownOverlay = Obj("CooldownOverlay", root).AddComponent<tk2dSlicedSprite>();
		// An empty child; nothing is attached to it here.
		selector.particles = Obj("Particles", root);
		return root;
	}

	static GameObject HitNumber()
	{
		GameObject go = Obj("GotHit");
		go.AddComponent<GotHit>().label = Label(go, "Label", "");
		go.AddComponent<PooledGameObject>();
		// The lifetime keeps its component default here, unlike the dark wizard smoke, which sets
		// it to 1.
		go.AddComponent<HasLimitedLifetime>();
		return go;
	}

	static GameObject CoinDrop()
	{
		// Walkers, bosses and the chest load this path as their dropPrefab.
		GameObject go = Obj("Coin");
		go.AddComponent<tk2dSprite>();
		go.AddComponent<Coin>();
		go.AddComponent<PooledGameObject>();
		return go;
	}
}
