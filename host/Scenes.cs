// The host's two scenes, built in code as Unity loaded them: scene 0 is the splash (Loader and its
// sprites), scene 1 the game's scene objects. Objects hold only the fields, children, tags and
// colliders that the scripts read; art is a blank placeholder.
using UnityEngine;
using static Build;

public static class Scenes
{
	/// <summary>
	/// The cameras' positions for each view; a view's scenery is centred at this position plus
	/// (320, 480), as BuildGame places it.
	/// </summary>
	public static readonly Vector3 MainMenuCamPos = new Vector3(0, -1200, 0);
	public static readonly Vector3 ShopCamPos = new Vector3(-800, 0, 0);
	public static readonly Vector3 UICamPos = new Vector3(-320, -480, 0);
	/// <summary>
	/// The number of lanes, and so of lane spawn points built in BuildGame.
	/// </summary>
	public const int LaneCount = 6;

	/// <summary>
	/// The numbers are the indices that Engine.LoadLevel takes; Main loads 0 first.
	/// </summary>
	public static void RegisterAll()
	{
		Engine.RegisterScene(0, BuildSplash);
		Engine.RegisterScene(1, BuildGame);
	}

	static void BuildSplash()
	{
		GameObject splash = Obj("Splash");
		Loader loader = splash.AddComponent<Loader>();
		UISprite back = Sprite(splash, "SplashBackground", "splash_background");
		UISprite logo = Sprite(splash, "SplashLogo", "splash_logo");
		Label(splash, "SplashTitle", "Loading...");
		// The background and logo go to Loader's destroyMeAfterLoad list; the title label is not
		// in it.
		loader.destroyMeAfterLoad = new UISprite[] { back, logo };
	}

	/// <summary>
	/// Makes one child per position, named name plus its index (e.g. Lane0 to Lane5), sets each as
	/// a world position and returns the transforms in the order given.
	/// </summary>
	static Transform[] Points(GameObject parent, string name, params Vector3[] positions)
	{
		Transform[] points = new Transform[positions.Length];
		for (int i = 0; i < positions.Length; i++)
		{
			points[i] = Obj(name + i, parent).transform;
			points[i].position = positions[i];
		}
		return points;
	}

	static void BuildGame()
	{
		// Sound first: AudioControllerComponents ask AudioController.Instance when they wake.
		GameObject audioGO = Obj("AudioController");
		audioGO.AddComponent<AudioController>();
		GameObject music = Obj("MusicManager");
		AudioSource musicSource = music.AddComponent<AudioSource>();
		musicSource.loop = true;
		musicSource.clip = new AudioClip("music");
		musicSource.Play();	// play on awake
		// MusicManager plays through the AudioSource on its own object, so the source is set up
		// first; its Awake makes it the shared instance.
		music.AddComponent<MusicManager>();
		// Built here so Motif's Awake sets the instance; otherwise the first read of
		// Motif.instance would create a bare one.
		Obj("Motif").AddComponent<Motif>();

		// Cameras: one world unit a pixel, a camera's position is the bottom-left corner it shows.
		GameObject mainCam = Obj("Main Camera");
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<CameraPanController>().defaultPanTime = 1f;

		// The UICamera tag is what Program.CameraOf looks for when deciding which camera an object
		// is seen through.
		GameObject uiCam = Obj("UI Camera", null, UICamPos.x, UICamPos.y, UICamPos.z);
		uiCam.tag = "UICamera";
		uiCam.AddComponent<Camera>();
		uiCam.AddComponent<UICamera>();
		// Two anchors at the same spot: Anchor has a UIAnchor, carries the HUD panel and becomes
		// WindowManager's NGUIAnchor, while StaticAnchor has no UIAnchor and is passed as
		// StaticNGUIAnchorUnder.
		GameObject anchor = Obj("Anchor", uiCam, 320, 480);
		anchor.AddComponent<UIAnchor>();
		GameObject staticAnchor = Obj("StaticAnchor", uiCam, 320, 480);

		// Config: lanes above the top of the field, bonus and boss spawn points on it.
		GameObject configGO = Obj("GlobalConfig");
		GlobalConfig config = configGO.AddComponent<GlobalConfig>();
		tk2dSpriteCollectionData items = configGO.AddComponent<tk2dSpriteCollectionData>();
		// Thirty definitions named item0 to item29, so any item sprite index from 0 to 29 resolves
		// to an entry.
		items.spriteDefinitions = new tk2dSpriteDefinition[30];
		for (int i = 0; i < items.spriteDefinitions.Length; i++)
			items.spriteDefinitions[i] = new tk2dSpriteDefinition { name = "item" + i };
		config.INVENTORY_ITEM_SPRITESHEET = items;
		Vector3[] lanes = new Vector3[LaneCount];
		for (int i = 0; i < LaneCount; i++)
			lanes[i] = new Vector3(70 + i * 100, 1000, 500);
		config.laneSpawnPoints = Points(configGO, "Lane", lanes);
		// Two bonus points, at x -60 and 700, lie outside the field's 0 to 640 width.
		config.bonusSpawnPoints = Points(configGO, "Bonus",
			new Vector3(320, 600, 500), new Vector3(120, 450, 500), new Vector3(170, 800, 500),
			new Vector3(-60, 450, 500), new Vector3(700, 450, 500));
		// Five boss points in order, all at x 320: the second is higher (1050), the last lower
		// (800) and the rest at 1000.
		config.bossSpawnPoints = Points(configGO, "Boss",
			new Vector3(320, 1000, 500), new Vector3(320, 1050, 500), new Vector3(320, 1000, 500),
			new Vector3(320, 1000, 500), new Vector3(320, 800, 500));

		GameObject managers = Obj("GameManager");
		managers.AddComponent<GameManager>();
		managers.AddComponent<EventManager>();
		managers.AddComponent<TouchController>();
		managers.AddComponent<Inventory>();
		// The DialogueManager is kept to hand to Windows.Assign at the end.
		DialogueManager dialogue = managers.AddComponent<DialogueManager>();

		GameObject view = Obj("ViewManager");
		ViewManager viewManager = view.AddComponent<ViewManager>();
		viewManager.MainMenuCamPos = MainMenuCamPos;
		viewManager.PlayCamPos = Vector3.zero;
		viewManager.ShopCamPos = ShopCamPos;
		// Each scenery is centred in its view, e.g. the main menu's at (0 + 320, -1200 + 480) =
		// (320, -720).
		GameObject menuScenery = Obj("MainMenuScenery", null, MainMenuCamPos.x + 320, MainMenuCamPos.y + 480);
		GameObject shopScenery = Obj("ShopScenery", null, ShopCamPos.x + 320, ShopCamPos.y + 480);
		GameObject shopTarget = Obj("ShopTarget", shopScenery);
		shopTarget.tag = "ShopTarget";
		viewManager.MainMenuViewObjects = new GameObject[] { menuScenery };
		viewManager.ShopSceneObjects = new GameObject[] { shopScenery };

		// The field: background, the overlay that hides a chapter swap, the wall and the wizard.
		GameObject field = Obj("Gamefield", null, 320, 480, 900);
		field.AddComponent<tk2dSprite>().spriteId = 5;
		field.AddComponent<GamefieldSwapper>();
		GameObject obscurer = Obj("GamefieldObscurer", null, 320, 480, 100);
		Mesh mesh = new Mesh();
		// The mesh gets only four UVs, one for each corner of a quad; no vertices are set here.
		mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
		obscurer.AddComponent<MeshFilter>().mesh = mesh;
		obscurer.AddComponent<MeshRenderer>();
		obscurer.AddComponent<GamefieldObscurer>().overColors = new Color[] { Color.black, new Color(0.2f, 0, 0.2f, 1) };

		GameObject wall = Obj("Wall", null, 0, 140, 400);
		UISprite stone = Sprite(wall, "Stone", "stone1");
		// The stone is scaled to 72 by 24 and made inactive before WallMaker receives it as
		// stoneSprite.
		stone.transform.localScale = new Vector3(72, 24, 1);
		stone.gameObject.SetActive(false);
		WallMaker wallMaker = wall.AddComponent<WallMaker>();
		wallMaker.stoneSprite = stone;
		wallMaker.rows = 3;
		wallMaker.rowToStartDecay = 2;

		GameObject cannonGO = Obj("Cannon", null, 320, 100, 150);
		cannonGO.tag = "Player";
		// The Player trigger box is 640 wide, spanning the whole field at the cannon's height.
		Box(cannonGO, 640, 80, 1000).isTrigger = true;
		Cannon cannon = cannonGO.AddComponent<Cannon>();
		cannon.reticlePrefab = Load("Prefabs/Reticle");
		cannon.reticleMaxSize = new Vector3(2, 2, 1);
		// Linear from 0.25 at time 0 to 1 at time 1, so halfway the curve gives 0.25 + 0.75 × 0.5
		// = 0.625.
		cannon.arcaneChargeCurve = AnimationCurve.Linear(0, 0.25f, 1, 1);
		cannon.timeToMaxChargeAndSweetSpot = 1f;
		cannon.sweetSpotTimeFrame = 0.3f;
		cannon.arcaneCritMultiplier = 2f;

		GameObject wizard = Obj("Wizard", cannonGO);
		// The BoneAnimation sits on the wizard object itself and is handed to
		// WizardAnimationController.
		wizard.AddComponent<WizardAnimationController>().wizardAnimation = wizard.AddComponent<SmoothMoves.BoneAnimation>();
		GameObject circle = Obj("CastingCircle", wizard);
		circle.AddComponent<AudioSource>();
		circle.AddComponent<CastingCircle>().scaleSize = 1f;

		GameObject particles = Obj("SharedParticles");
		SharedParticles shared = particles.AddComponent<SharedParticles>();
		shared.rainbowStars = Load("Prefabs/Particles/RainbowStars");
		shared.blackStars = Load("Prefabs/Particles/BlackStars");
		shared.groundFrost = Load("Prefabs/Particles/GroundFrost");

		GameObject flipper = Obj("SquareFlipper");
		flipper.AddComponent<SquareFlipper>().squarePrefab = Load("Prefabs/Square");

		GameObject ads = Obj("AdlooperHelper");
		ads.AddComponent<AdlooperHelperSpellSiege>();

		BuildHud(Obj("HUDPanel", anchor));	// one child for the pause menu to hide, so the parts' own UIShow state outlives the pause

		// Built last because it takes both anchors and the DialogueManager made above.
		WindowManager windows = Obj("WindowManager").AddComponent<WindowManager>();
		windows.NGUIAnchor = anchor;
		windows.StaticNGUIAnchorUnder = staticAnchor;
		Windows.Assign(windows, dialogue);
	}

	// The HUD lies under the NGUI anchor, so the pause menu hides it with the rest.
	static void BuildHud(GameObject anchor)
	{
		GameObject hud = Obj("HUD", anchor);
		// The HUD's fourteen active states cover normal, tutorial, bonus and boss rounds, victory
		// and game over.
		UIShow show = hud.AddComponent<UIShow>();
		show.activeStates = new GameStates[] { GameStates.PLAY, GameStates.NORMAL_ROUND_PRE, GameStates.NORMAL_ROUND_END,
			GameStates.TEACH_SPELL_PRE, GameStates.TEACH_SPELL, GameStates.TEACH_SPELL_END, GameStates.BONUS_PRE,
			GameStates.BONUS_ROUND, GameStates.BONUS_END, GameStates.BOSS_PRE, GameStates.BOSS_ROUND, GameStates.BOSS_END,
			GameStates.VICTORY, GameStates.GAMEOVER };

		UILabel coins = Label(hud, "CoinCounter", "0", -250, 440);
		coins.gameObject.tag = "CoinHUD";
		coins.gameObject.AddComponent<CoinCounter>();
		UISprite coinSprite = Sprite(hud, "CoinIcon", "coin", -290, 440);
		UILabel lives = Label(hud, "LivesCounter", "0", -250, 400);
		lives.gameObject.AddComponent<LivesCountUpdater>();
		UISprite heartSprite = Sprite(hud, "HeartIcon", "heart", -290, 400);
		Label(hud, "ScoreCounter", "0", 200, 440).gameObject.AddComponent<ETDScoreCounter>();

		// HUDEffectsManager is given the same coin and heart labels and icons that the counters
		// use.
		HUDEffectsManager effects = hud.AddComponent<HUDEffectsManager>();
		hud.AddComponent<AudioSource>();
		effects.coinsLabel = coins;
		effects.coinsSprite = coinSprite;
		effects.heartsLabel = lives;
		effects.heartsSprite = heartSprite;
		effects.heartLostParticles = Obj("HeartLostParticles", hud).AddComponent<ParticleSystem>();

		WaveProgress wave = Obj("WaveProgress", hud, 0, 440).AddComponent<WaveProgress>();
		wave.slider = wave.gameObject.AddComponent<UISlider>();
		wave.progressBarLabel = Label(wave.gameObject, "WaveLabel", "");
		wave.gameObject.AddComponent<UIShow>().activeStates = new GameStates[] { GameStates.PLAY, GameStates.NORMAL_ROUND_PRE,
			GameStates.NORMAL_ROUND_END, GameStates.TEACH_SPELL_PRE, GameStates.TEACH_SPELL, GameStates.TEACH_SPELL_END };	// normal and tutorial rounds: a boss or bonus stage has no waves

		// BossHP, PauseButton, DebugText and ItemMenu are siblings of HUD under the panel passed
		// in, not its children, so each shows by its own UIShow, and DebugText has none.
		GameObject bossBar = Obj("BossHP", anchor, 0, 400);
		UIShow bossShow = bossBar.AddComponent<UIShow>();
		bossShow.activeStates = new GameStates[] { GameStates.BOSS_ROUND };
		BossHP bossHP = Obj("BossHPBar", bossBar).AddComponent<BossHP>();
		bossHP.slider = bossHP.gameObject.AddComponent<UISlider>();
		bossHP.progressBarLabel = Label(bossHP.gameObject, "BossName", "");

		// Both the outer and inner objects are named PauseButton, so Program.Click can reach the
		// inner one as "PauseButton/PauseButton".
		GameObject pause = Obj("PauseButton", anchor, 280, 440);
		UIShow pauseShow = pause.AddComponent<UIShow>();
		// Shown only in the four playing states, not in the pre- and end-of-round phases.
		pauseShow.activeStates = new GameStates[] { GameStates.PLAY, GameStates.TEACH_SPELL, GameStates.BONUS_ROUND, GameStates.BOSS_ROUND };
		GameObject pauseButton = Obj("PauseButton", pause);
		pauseButton.tag = "PauseButton";
		Box(pauseButton, 60, 60);
		pauseButton.AddComponent<MeshRenderer>();
		pauseButton.AddComponent<PauseButtonHandler>();

		GameObject debug = Obj("DebugText", anchor, -200, 300);
		DebugText debugText = debug.AddComponent<DebugText>();
		debugText.fpsText = Label(debug, "FpsText", "");
		debugText.debugText = Label(debug, "DebugInfo", "", 0, -30);

		GameObject itemMenuGO = Obj("ItemMenu", anchor, 0, -420);
		Transition_FromOffScreen slide = itemMenuGO.AddComponent<Transition_FromOffScreen>();
		slide.fromDirection = Transition_FromOffScreen.FromDirection.BOTTOM;
		ItemMenu itemMenu = itemMenuGO.AddComponent<ItemMenu>();
		itemMenu.buttonSpacing = 10;
		GameObject selector = Load("Prefabs/ElementSelector");
		// When Load returns null, the field is left null instead of throwing.
		itemMenu.elementSelectorPrefab = selector != null ? selector.GetComponent<ElementSelector>() : null;
		UIShow menuShow = itemMenuGO.AddComponent<UIShow>();
		// The same four playing states as the pause button.
		menuShow.activeStates = new GameStates[] { GameStates.PLAY, GameStates.TEACH_SPELL, GameStates.BOSS_ROUND, GameStates.BONUS_ROUND };
	}
}
