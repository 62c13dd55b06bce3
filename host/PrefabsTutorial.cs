// Prefabs of a new game and the tutorials: the save-slot screen, the dialogue box, the tutorial hands,
// the how-to-play text, the level announcement and the arcane bolt with its effect.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Tutorial()
	{
		Engine.RegisterPrefab("Scene/NewGameSaveSlotScreen", () => SaveSlotScreen("NewGameSaveSlotScreen", "New Game: choose a save slot", false));
		Engine.RegisterPrefab("Scene/DialogueBox", DialogueBoxWindow);
		Engine.RegisterPrefab("Prefabs/Player/TutorialHand", () => Hand("TutorialHand").AddComponent<TapHandFirst>().gameObject);
		Engine.RegisterPrefab("Prefabs/TapHandSecond", () => Hand("TapHandSecond").AddComponent<TapHandSecond>().gameObject);
		Engine.RegisterPrefab("Prefabs/GUI/CooldownTeacher", () => Label(null, "CooldownTeacher", "Wait for the spell to recharge!", 0, 200).gameObject);
		Engine.RegisterPrefab("Scene/HowToPlay", HowToPlay);
		Engine.RegisterPrefab("Scene/LevelAnnouncement", Announcement);
		Engine.RegisterPrefab("Prefabs/Items/arcanebolt", ArcaneBolt);
		Engine.RegisterPrefab("Prefabs/Effects/arcanebolt", ArcaneBoltEffect);
	}

	// Three slots; on the new-game screen each starts a new game in its slot (a saved game there is
	// overwritten), on the load screen a slot with a save loads it and an empty one does nothing.
	static GameObject SaveSlotScreen(string name, string title, bool load)
	{
		GameObject screen = Obj(name);
		screen.AddComponent<Transition_FromOffScreen>().fromDirection = Transition_FromOffScreen.FromDirection.TOP;
		Label(screen, "Title", title, 0, 250);
		for (int slot = 1; slot <= 3; slot++)
		{
			GameObject button = Button(screen, "Slot" + slot, null, null, null, 0, 220 - slot * 110);
			SaveSlotButton slotButton = button.AddComponent<SaveSlotButton>();
			slotButton.slotNum = slot;
			slotButton.loadSavedGame = load;
			slotButton.screen = screen;
			SaveSlotLvlNum slotLabel = button.AddComponent<SaveSlotLvlNum>();
			slotLabel.slotNum = slot;
			slotLabel.label = Label(button, "Label", "Slot " + slot);
		}
		Button(screen, "BackButton", "Back", null, null, 0, -250).AddComponent<BackToMainMenuButton>();
		return screen;
	}

	// The box's children show only once it has lines to say.
	static GameObject DialogueBoxWindow()
	{
		GameObject box = Obj("DialogueBox", null, 0, -300);
		DialogueBox dialogue = box.AddComponent<DialogueBox>();
		dialogue.portraitWindow = Obj("PortraitWindow", box, -220, 0);
		dialogue.portrait = Sprite(dialogue.portraitWindow, "Portrait", "portrait");
		dialogue.textWindow = Obj("TextWindow", box, 60, 0);
		dialogue.speakerName = Label(dialogue.textWindow, "SpeakerName", "", 0, 40);
		dialogue.speakerText = Label(dialogue.textWindow, "SpeakerText", "");
		dialogue.portraitWindow.SetActive(false);
		dialogue.textWindow.SetActive(false);
		return box;
	}

	static GameObject Hand(string name)
	{
		GameObject hand = Obj(name);
		hand.AddComponent<tk2dSprite>();
		hand.AddComponent<SmoothMoves.BoneAnimation>();
		return hand;
	}

	static GameObject HowToPlay()
	{
		GameObject help = Obj("HowToPlay", null, 0, 250);
		help.AddComponent<HelpTextHandler>().label = Label(help, "HelpText", "");
		return help;
	}

	// The text and its background slide in from either side, stay, and slide out again.
	static GameObject Announcement()
	{
		GameObject go = Obj("LevelAnnouncement");
		go.AddComponent<AudioSource>();
		LevelAnnouncement announcement = go.AddComponent<LevelAnnouncement>();
		announcement.label = Label(go, "AnnouncementText", "", -900, 0);
		announcement.background = Sprite(go, "AnnouncementBackground", "banner", 900, 0);
		announcement.transitionInTime = 0.5f;
		announcement.transitionOutTime = 1f;
		announcement.transitionInEaseType = iTween.EaseType.easeOutBack;
		announcement.transitionOutEaseType = iTween.EaseType.easeInBack;
		return go;
	}

	static GameObject ArcaneBolt()
	{
		GameObject bolt = Obj("arcanebolt");
		bolt.AddComponent<tk2dSprite>();
		bolt.AddComponent<MegamanLobbedShotBehavior>().speedFactor = 1500;
		bolt.GetComponent<BaseWeapon>().effectPrefab = Load("Prefabs/Effects/arcanebolt");
		bolt.AddComponent<PooledItem>();
		return bolt;
	}

	// A short burst that hits every enemy it overlaps when it appears.
	static GameObject ArcaneBoltEffect()
	{
		GameObject effect = Obj("ArcaneBoltEffect");
		effect.tag = "Explosion";	// the dark wizard's energy ball is sent back by an arcane explosion
		Box(effect, 120, 120, 200).isTrigger = true;
		effect.AddComponent<Rigidbody>();
		WeaponEffect weaponEffect = effect.AddComponent<WeaponEffect>();
		weaponEffect.fieldDuration = 0.5f;
		weaponEffect.collideWithinTime = 0.1f;
		weaponEffect.persistentHit = false;
		effect.AddComponent<PooledGameObject>();
		return effect;
	}
}
