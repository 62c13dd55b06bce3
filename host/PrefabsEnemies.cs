// Prefabs of the enemies (Prefabs/Enemies/<name> for every name EnemyDefinitions knows) and their
// death ghost. An enemy is one node tagged Enemy holding its hitbox, body, behaviour and pool hook,
// with its bone animation on a leaf child. Speed and hit points come from EnemyDefinitions.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Enemies()
	{
		Engine.RegisterPrefab("Prefabs/Enemies/skeleton", () => Walker("skeleton", 60, 100, 1, 2, 0.3f).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/armorskeleton", () => Walker("armorskeleton", 60, 100, 1, 3, 0.3f).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/zombie", () => Walker("zombie", 70, 110, 1, 5, 0.3f).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/ogre", () => Walker("ogre", 100, 130, 2, 10, 0.4f).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/cyclops", () => Walker("cyclops", 110, 150, 2, 15, 0.4f).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/smallblob", () => Blob("smallblob", 50, null).gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/mediumblob", () => Blob("mediumblob", 80, "smallblob").gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/largeblob", () => Blob("largeblob", 120, "mediumblob").gameObject);
		Engine.RegisterPrefab("Prefabs/Enemies/darkwizardillusion", DarkWizardIllusion);
		Engine.RegisterPrefab("Prefabs/Enemies/chest", Chest);
		Engine.RegisterPrefab("Prefabs/Enemies/dummy", () => Dummy("dummy"));
		Engine.RegisterPrefab("Prefabs/Enemies/armordummy", () => Dummy("armordummy"));
		Engine.RegisterPrefab("Prefabs/Effects/DeadGhost", DeadGhostEffect);
	}

	// The common body: hitbox (the behaviour reads it on its own node), rigidbody, pool hook, a
	// straight walk (empty movement curve) and a bone animation on a leaf child.
	static EnemyBehavior EnemyBody(string name, float width, float height)
	{
		GameObject go = Obj(name);
		go.tag = "Enemy";
		Box(go, width, height, 100);
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>();
		EnemyBehavior eb = go.AddComponent<EnemyBehavior>();
		eb.enemyName = name;
		eb.movementPattern = new AnimationCurve();
		eb.enemyAnimation = Obj("Body", go).AddComponent<SmoothMoves.BoneAnimation>();
		go.AddComponent<PooledEnemy>();
		return eb;
	}

	// A walker: takes lives at the wall, may drop coins and leaves a ghost when it dies.
	static EnemyBehavior Walker(string name, float width, float height, int attack, int coins, float dropChance)
	{
		EnemyBehavior eb = EnemyBody(name, width, height);
		eb.attackPower = attack;
		eb.dropPrefab = Load("Prefabs/Coin");
		eb.coinsToDrop = coins;
		eb.probabilityOfDrop = dropChance;
		eb.deathEffectPrefab = Load("Prefabs/Effects/DeadGhost");
		return eb;
	}

	// A blob wobbles from side to side and splits into two of the next smaller size.
	static EnemyBehavior Blob(string name, float size, string splitInto)
	{
		EnemyBehavior eb = Walker(name, size, size * 0.8f, 1, splitInto == null ? 1 : 3, 0.3f);
		eb.deathEffectPrefab = null;
		eb.movementPattern = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.25f, 0.4f), new Keyframe(0.75f, -0.4f), new Keyframe(1, 0));
		if (splitInto != null)
			eb.splitUponDeathPrefab = Load("Prefabs/Enemies/" + splitInto);
		return eb;
	}

	// Tutorial targets: they stand still and drop nothing.
	static GameObject Dummy(string name)
	{
		return EnemyBody(name, 80, 100).gameObject;
	}

	// The boss round's illusion of the dark wizard.
	static GameObject DarkWizardIllusion()
	{
		EnemyBehavior eb = EnemyBody("darkwizardillusion", 80, 120);
		DarkWizardIllusionBehavior illusion = eb.gameObject.AddComponent<DarkWizardIllusionBehavior>();
		illusion.darkWizardAnimation = eb.enemyAnimation;
		illusion.energyBallPrefab = Load("Prefabs/Bosses/DarkWizardEnergyBall");
		return eb.gameObject;
	}

	// The bonus round's chest: it stands, is hit once, and gives its coins.
	static GameObject Chest()
	{
		EnemyBehavior eb = EnemyBody("chest", 100, 80);
		ChestParts(eb);
		return eb.gameObject;
	}

	static GameObject DeadGhostEffect()
	{
		GameObject go = Obj("DeadGhost");
		DeadGhost ghost = go.AddComponent<DeadGhost>();
		ghost.boneAnimation = Obj("Ghost", go).AddComponent<SmoothMoves.BoneAnimation>();
		ghost.scaleInTime = 0.3f;
		ghost.fadeOutTime = 1f;
		go.AddComponent<PooledGameObject>();
		return go;
	}
}
