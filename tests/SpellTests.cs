// Issue 8: every spell casts and acts. In-process: cooldown and channel timing, the statuses the spells'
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
}
