// Every spell casts and acts. In-process: cooldown and channel timing, the statuses the spells'
// effects put on an enemy. Through the host: the arcane charge and spells cast in a level.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpellTests
{
	static readonly object world = new object();
	static bool ready;

	// One in-process world for this class: the host's prefabs, the items, a camera and a far-away cannon.
	static void World()
	{
		if (ready) return;
		ready = true;
		Prefabs.RegisterAll();
		ItemDefinitions.LoadItemDefinitions();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GameObject cannon = new GameObject("Cannon");
		cannon.transform.position = new Vector3(320, -10000, 150);
		cannon.AddComponent<Cannon>().enabled = false;
		GameObject lane = new GameObject("Lane0");
		new GameObject("GlobalConfig").AddComponent<GlobalConfig>().laneSpawnPoints = new[] { lane.transform };
		new GameObject("SharedParticles").AddComponent<SharedParticles>().groundFrost = Resources.Load("Prefabs/Particles/GroundFrost") as GameObject;
	}

	// A shot fired from the cannon's place at a point, as Cannon.fireWeapon fires it.
	static void Fire(string spell, float x, float y)
	{
		Item item = ItemDefinitions.getItemByName(spell);
		Vector3 origin = new Vector3(320, 100, 150);
		BaseWeapon shot = GameObjectPool.Instance.PoolInstantiate(item.getPrefab(), origin, Quaternion.identity).GetComponent<BaseWeapon>();
		shot.setOriginPosition(origin);
		shot.setLandingPosition(new Vector3(x, y, 500));
		shot.setItem(item);
		shot.gameObject.AddComponent<ZLayer>().zlayer = ZLayers.Enemies;
	}

	static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.05f)
			Engine.Frame(0.05f);
	}

	static EnemyBehavior Enemy(float x, float y)
	{
		GameObject go = new GameObject("skeleton");
		go.tag = "Enemy";
		go.transform.position = new Vector3(x, y, 500);
		go.AddComponent<BoxCollider>().size = new Vector3(60, 80, 100);
		go.AddComponent<Rigidbody>();
		EnemyBehavior enemy = go.AddComponent<EnemyBehavior>();
		enemy.enemyAnimation = go.AddComponent<SmoothMoves.BoneAnimation>();
		enemy.movementPattern = new AnimationCurve();
		enemy.hitPoints = enemy.maxHP = 10000;
		enemy.moveSpeed = enemy.originalMoveSpeed = 30;
		return enemy;
	}

	// The spell's effect, from its item's shot, made where the shot would make it.
	static WeaponEffect Cast(string spell, Vector3 at, EnemyBehavior single = null)
	{
		Item item = ItemDefinitions.getItemByName(spell);
		GameObject prefab = item.getPrefab().GetComponent<BaseWeapon>().effectPrefab;
		WeaponEffect effect = GameObjectPool.Instance.PoolInstantiate(prefab, at, Quaternion.identity).GetComponent<WeaponEffect>();
		effect.setItem(item);
		if (single != null)
			effect.setSingleEnemyToAffect(single.gameObject);
		return effect;
	}

	[Fact]
	public void CooldownAndChannelTiming()
	{
		lock (world)
		{
			World();
			Item flame = ItemDefinitions.getItemByName("flamethrower");
			Assert.True(flame.isChannelingSpell());
			Assert.False(ItemDefinitions.getItemByName("fireball").isChannelingSpell());
			Assert.True(flame.getCanCastSpell());
			flame.saveChannelCastStartTime();
			flame.saveCoolDownStartTime();
			Run(2.9f);
			Assert.True(flame.canChannelSpell());
			Run(0.15f);
			Assert.False(flame.canChannelSpell());
			Run(71.9f);
			Assert.True(flame.isOnCoolDown());
			Run(0.1f);
			Assert.True(flame.getCanCastSpell());
			flame.saveCoolDownStartTime();
			flame.updateGameState(GameStates.PLAY);		// a new round clears it
			Assert.False(flame.isOnCoolDown());
		}
	}

	[Fact]
	public void SpellEffectsDamageSlowStunKnockBackAndPullTogether()
	{
		lock (world)
		{
			World();
			EnemyBehavior slowed = Enemy(100, 800), stunned = Enemy(250, 800), knocked = Enemy(560, 300);
			EnemyBehavior a = Enemy(200, 500), b = Enemy(420, 560), far = Enemy(600, 900);
			Run(0.1f);
			Cast("icebolt", slowed.transform.position, slowed);
			Cast("boulder", stunned.transform.position, stunned);
			Cast("whirlwind", knocked.transform.position, knocked);
			Cast("tornado", new Vector3(300, 500, 500));
			Run(0.2f);
			Assert.Equal(10000 - 75, slowed.hitPoints);
			Assert.Equal(15, slowed.moveSpeed);
			Assert.Equal(Color.cyan, slowed.enemyAnimation.mMeshColor);
			Assert.True(stunned.stunned());
			Assert.True(knocked.IsKnocked);
			Run(0.6f);
			Assert.InRange(knocked.transform.position.y, 300 + 450 - 20, 300 + 450);
			Run(1.3f);
			Assert.True(stunned.stunned());		// the hit's own 0.4 s stun adds to the boulder's 2 s
			Run(0.5f);
			Assert.False(stunned.stunned());
			Assert.True(Vector2.Distance(a.transform.position, new Vector2(300, 500)) < 40);
			Assert.True(Vector2.Distance(b.transform.position, new Vector2(300, 500)) < 40);
			Assert.Equal(10000, far.hitPoints);		// outside the tornado
			Run(3);
			Assert.Equal(30, slowed.moveSpeed);
			Assert.Equal(Color.white, slowed.enemyAnimation.mMeshColor);
			foreach (EnemyBehavior e in new[] { slowed, stunned, knocked, a, b, far })
				e.forceDie();
		}
	}

	// The ice beam slows every enemy down its path at once; the gust pierces a line, pushing the
	// nearer ones farther; a reused effect still counts its hit, and hit numbers go away each time.
	[Fact]
	public void BeamDownItsPathPierceThroughALineAndReusedEffects()
	{
		lock (world)
		{
			World();
			EnemyBehavior near = Enemy(320, 400), farther = Enemy(320, 800), aside = Enemy(500, 600);
			Run(0.1f);
			Fire("icebeam", 320, 600);
			Run(0.1f);
			Assert.Equal(30 * 0.4f, near.moveSpeed, 1);
			Assert.Equal(30 * 0.4f, farther.moveSpeed, 1);
			Assert.Equal(30, aside.moveSpeed);
			Run(7);
			float nearY = near.transform.position.y, farY = farther.transform.position.y;
			Fire("gust", 320, 600);
			Run(1.5f);
			Assert.Equal(10000 - 200 - 75, near.hitPoints);
			Assert.Equal(10000 - 200 - 75, farther.hitPoints);
			Assert.True(near.transform.position.y - nearY > farther.transform.position.y - farY + 50);
			for (int i = 0; i < 2; i++)
			{
				int hits = RoundStats.Instance.getCurrentRoundStatsData().hits;
				Cast("fireball", aside.transform.position);
				Run(2);
				Assert.Equal(hits + 1, RoundStats.Instance.getCurrentRoundStatsData().hits);
				Assert.DoesNotContain(Engine.LiveObjects(), go => go.name.StartsWith("GotHit") && go.activeInHierarchy);
			}
			foreach (EnemyBehavior e in new[] { near, farther, aside })
				e.forceDie();
		}
	}

	// A field pulses only on who is still in it; a pooled blizzard spreads its frost again on reuse; a
	// shot that flew off the top returns once, not again under the next shot that reuses it.
	[Fact]
	public void FieldsLeaveWhoWalkedOutAndPooledSpellsActAgain()
	{
		lock (world)
		{
			World();
			EnemyBehavior leaving = Enemy(320, 600);
			Run(0.1f);
			Cast("earthquake", new Vector3(320, 480, 500));
			Run(0.5f);
			leaving.transform.position = new Vector3(320, 5000, 500);
			Run(5);
			Assert.Equal(10000 - 100, leaving.hitPoints);
			ParticleEmitter frost = SharedParticles.GroundFrost.ParticleEmitter;
			int[] spread = new int[2];
			for (int i = 0; i < 2; i++)
			{
				int before = frost.particleCount;
				Cast("blizzard", new Vector3(320, 480, 500));
				Run(11);
				spread[i] = frost.particleCount - before;
			}
			Assert.InRange(spread[1], spread[0] * 0.9, spread[0]);	// ten layers, the last one racing the return at 10 s
			EnemyBehavior target = Enemy(320, 900);
			Fire("fireball", 320, 1100);
			Run(1.2f);
			Fire("fireball", 320, target.transform.position.y);
			Run(1);
			Assert.Equal(10000 - 100, target.hitPoints);
			leaving.forceDie();
			target.forceDie();
		}
	}

	// Level 13 from a slot-1 save, spells equipped (FIRE, ICE, WIND, EARTH, NORMAL), 13 s into PLAY: a
	// zombie at 170,877, ogres, blobs (asserted places follow the level's spawns). Tap: button n, then the field.
	static string Level(string equipped, string script)
	{
		string prefs = HostRunner.SaveInSlot1(13, "arcanebolt," + equipped, equipped);
		return HostRunner.Run("wait 4\nclick ContinueButton\nwait 2\nclick Slot1\nwait 10\nclick PlayButton\nwait 6\ntap 320 480\nwait 13\n"
			+ script, prefs);
	}
	static string Tap(int n, int x, int y) { return "click ElementSelector(Clone)/Background#" + n + "\ntap " + x + " " + y + "\n"; }

	[Fact]
	public void EachElementActsInALevelThenCoolsDownAndHandsBackTheBolt()
	{
		string o = Level("fireball,icebolt,whirlwind,boulder,arcanebolt", Tap(2, 170, 800) + "wait 1\nscreen\n"
			+ Tap(2, 170, 760) + "wait 1\nscreen\n" + HostRunner.Drag(395, 125, 0.3) + "wait 1\nscreen\nwait 3\n"
			+ Tap(1, 120, 690) + "wait 1\nscreen\n" + Tap(4, 515, 540) + "wait 0.7\nscreen\nwait 1\nscreen\n"
			+ Tap(2, 170, 700) + "wait 0.9\nscreen\n" + Tap(2, 170, 700) + "wait 1\nscreen\nwait 1.5\n"
			+ Tap(3, 466, 330) + "wait 0.5\nscreen\nwait 1\nscreen\n");
		Assert.Contains("/Label: 75", HostRunner.Screen(o, 1)); // the ice bolt on the zombie
		Assert.Contains("zombie(Clone) at 170,851", HostRunner.Screen(o, 1));
		Assert.DoesNotContain("GotHit", HostRunner.Screen(o, 2)); // cooling down: the second tap fires nothing
		Assert.Contains("*arcanebolt", HostRunner.After(o, "> up")); // the drag fires the bolt instead
		Assert.Contains("/Label: 50", HostRunner.Screen(o, 3));
		Assert.Contains("zombie(Clone) at 170,822", HostRunner.Screen(o, 3)); // slowed: 29 in 2.4 s (it walks 30 a second)
		Assert.Equal(2, HostRunner.Screen(o, 4).Split("/Label: 100").Length - 1); // the fireball burns two
		Assert.Contains("/Label: 75", HostRunner.Screen(o, 5)); // the boulder stuns the blob...
		Assert.Contains("mediumblob(Clone) at 430,494", HostRunner.Screen(o, 5));
		Assert.Contains("mediumblob(Clone) at 430,494", HostRunner.Screen(o, 6));
		Assert.DoesNotContain("GotHit", HostRunner.Screen(o, 7)); // the ice bolt 9.5 s after its cast: still cooling down
		Assert.Contains("/Label: 75", HostRunner.Screen(o, 8)); // 10.5 s: cast again
		Assert.Contains("/Label: 200", HostRunner.Screen(o, 9)); // the whirlwind flings a blob back
		Assert.Contains("mediumblob(Clone) at 380,352", HostRunner.Screen(o, 9));
		Assert.Contains("mediumblob(Clone) at 378,780", HostRunner.Screen(o, 10));
		Assert.DoesNotContain("Exception", o);
	}

	// Arcane missile (100): damage grows with the hold, crit only in the sweet spot (0.85-1.15 s); the
	// flamethrower fires while held for 3 s, then cools down; storm and avalanche strike over the field.
	[Fact]
	public void ChargeSweetSpotFlamethrowerStormAndAvalanche()
	{
		string o = Level("flamethrower,,storm,avalanche,arcanemissile", HostRunner.Drag(395, 109, 0.2) + "wait 0.6\nscreen\n"
			+ HostRunner.Drag(395, 117, 0.5) + "wait 0.6\nscreen\n" + HostRunner.Drag(395, 125, 0.75) + "wait 0.6\nscreen\n"
			+ HostRunner.Drag(195, 130, 0.8) + "wait 0.6\nscreen\n" + HostRunner.Drag(195, 150, 1.1) + "wait 0.6\nscreen\n"
			+ "click ElementSelector(Clone)/Background#1\ndown 238 806\nwait 0.9\nmove 420 880\nwait 0.8\n"
			+ "move 570 880\nwait 1.6\nscreen\nmove 70 880\nwait 1.5\nscreen\nup\n"
			+ "click ElementSelector(Clone)/Background#1\ndown 70 820\nwait 1\nup\nwait 0.5\nscreen\n"
			+ Tap(3, 320, 600) + string.Concat(System.Linq.Enumerable.Repeat("wait 1\nscreen\n", 7)) + Tap(4, 320, 600) + "wait 1.5\nscreen\n");
		Assert.Contains("/Label: 50\n", HostRunner.Screen(o, 1));
		Assert.Contains("/Label: 75\n", HostRunner.Screen(o, 2));
		Assert.Contains("/Label: 100\n", HostRunner.Screen(o, 3)); // 0.82 s: just before the sweet spot
		Assert.Contains("/Label: 200!", HostRunner.Screen(o, 4)); // 0.87 s: in it, doubled
		Assert.Contains("/Label: 100\n", HostRunner.Screen(o, 5)); // 1.17 s: past it
		Assert.DoesNotContain("!", HostRunner.Screen(o, 3) + HostRunner.Screen(o, 5));
		Assert.Contains("/Label: 150", HostRunner.Screen(o, 6)); // flames 2.3 to 3.3 s after the press
		Assert.DoesNotContain("GotHit", HostRunner.Screen(o, 7)); // none after its channel time
		Assert.DoesNotContain("GotHit", HostRunner.Screen(o, 8)); // cooling down
		int storm = o.IndexOf("Background#3");
		Assert.Contains("/Label: 100", o.Substring(storm, o.IndexOf("Background#4") - storm)); // lightning
		Assert.Contains("/Label: 200", HostRunner.Screen(o, 16)); // falling rocks
		Assert.DoesNotContain("Exception", o);
	}
}
