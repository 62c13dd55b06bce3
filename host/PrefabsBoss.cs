// Prefabs of the boss levels: the five bosses (Prefabs/Bosses/<name>, the names StageDefinitions
// gives), the cyclops' eye, the dark wizard's smoke and energy ball, the danger announcement and the
// boss victory window.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Boss()
	{
		Engine.RegisterPrefab("Prefabs/Bosses/skeletonking", () => Boss("skeletonking", 160, 200, 1000, 20).gameObject);
		Engine.RegisterPrefab("Prefabs/Bosses/lordzed", () => Boss("lordzed", 160, 200, 1500, 20).gameObject);
		Engine.RegisterPrefab("Prefabs/Bosses/giantgooguy", () => Boss("giantgooguy", 220, 180, 2000, 15).gameObject);
		Engine.RegisterPrefab("Prefabs/Bosses/bigcyclops", BigCyclops);
		Engine.RegisterPrefab("Prefabs/Bosses/darkwizard", DarkWizard);
		Engine.RegisterPrefab("Prefabs/Bosses/DarkWizardSmoke", DarkWizardSmoke);
		Engine.RegisterPrefab("Prefabs/Bosses/DarkWizardEnergyBall", DarkWizardEnergyBallPrefab);
		Engine.RegisterPrefab("Scene/DangerWindow", DangerWindow);
		Engine.RegisterPrefab("Scene/BossVictoryWindow", BossVictoryWindow);
	}

	// A boss: a big enemy body that walks slowly, is not knocked about by hits, ends the round at the
	// wall and drops a heap of coins when it dies.
	static EnemyBehavior Boss(string name, float width, float height, float hp, float speed)
	{
		EnemyBehavior eb = EnemyBody(name, width, height);
		eb.IsBoss = true;
		eb.hitPoints = eb.maxHP = hp;
		eb.moveSpeed = eb.originalMoveSpeed = speed;
		eb.attackPower = 10;
		eb.dropPrefab = Load("Prefabs/Coin");
		eb.coinsToDrop = 50;
		eb.probabilityOfDrop = 1f;
		return eb;
	}

	// The eye: a normal arcane hit inside it stuns the cyclops and doubles the damage it takes.
	static GameObject BigCyclops()
	{
		EnemyBehavior eb = Boss("bigcyclops", 180, 240, 2500, 20);
		BigCyclopsBehavior cyclops = eb.gameObject.AddComponent<BigCyclopsBehavior>();
		GameObject eye = Obj("Eyeball", eb.gameObject, 0, 60);
		cyclops.eyeBall = eye.AddComponent<CapsuleCollider>();
		cyclops.eyeBall.radius = 35;
		cyclops.eyeBall.height = 200;
		cyclops.eyeBall.direction = 2;
		cyclops.eyeBall.isTrigger = true;
		cyclops.nonCritStunTime = 3f;
		cyclops.acceleration = 1f;
		return eb.gameObject;
	}

	// The dark wizard stands; it vanishes into illusions and casts energy balls.
	static GameObject DarkWizard()
	{
		EnemyBehavior eb = Boss("darkwizard", 80, 120, 6000, 0);
		DarkWizardBehavior wizard = eb.gameObject.AddComponent<DarkWizardBehavior>();
		wizard.smokePrefab = Load("Prefabs/Bosses/DarkWizardSmoke");
		wizard.energyBallPrefab = Load("Prefabs/Bosses/DarkWizardEnergyBall");
		wizard.darkWizardAnimation = eb.enemyAnimation;
		return eb.gameObject;
	}

	static GameObject DarkWizardSmoke()
	{
		GameObject go = Obj("DarkWizardSmoke");
		go.AddComponent<ParticleSystem>();
		go.AddComponent<PooledGameObject>();
		go.AddComponent<HasLimitedLifetime>().lifeTime = 1f;
		return go;
	}

	// Grows for fullCastTime, then flies at the cannon; its trigger goes on once it flies.
	static GameObject DarkWizardEnergyBallPrefab()
	{
		GameObject go = Obj("DarkWizardEnergyBall");
		go.AddComponent<tk2dSprite>();
		Box(go, 80, 80, 1000).isTrigger = true;
		go.AddComponent<Rigidbody>();
		go.AddComponent<PooledGameObject>();
		DarkWizardEnergyBall ball = go.AddComponent<DarkWizardEnergyBall>();
		ball.moveSpeed = 100f;
		return go;
	}

	// The announcement's look with the danger text it sets itself for DANGER_APPROACHING.
	static GameObject DangerWindow()
	{
		GameObject go = Announcement();
		go.name = "DangerWindow";
		return go;
	}

	static GameObject BossVictoryWindow()
	{
		GameObject window = Obj("BossVictoryWindow", null, 320, 480, 20);
		window.AddComponent<VictoryWindowButtonController>();
		Label(window, "Title", "Boss defeated!", 0, 250);
		Sprite(window, "BeatenPortrait", "beaten").gameObject.AddComponent<BeatenPortraitPicker>();
		Tk2dButton(window, "ContinueButton", "Continue", window, "Continue", 0, -250);
		return window;
	}
}
