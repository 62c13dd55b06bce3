// Prefabs of the spells (all but the arcane bolt): each item's shot, its BaseWeapon, under
// Prefabs/Items/<name>, and the effect the shot makes, under Prefabs/Effects/<name>. Lobbed shots
// land where the field was tapped; straight shots hit the first enemy (or pierce all) on their way;
// beams strike down their path at once; the meteor falls from the top; field spells strike over it.
using System;
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Spells()
	{
		Spell("arcanemissile", Shot<MegamanLobbedShotBehavior>("arcanemissile", 1800), () => Blast("arcanemissile", 160).gameObject);
		Spell("arcaneassault", Shot<MegamanLobbedShotBehavior>("arcaneassault", 2100), () => Blast("arcaneassault", 240).gameObject);

		Spell("fireball", Shot<LobbedShotBehavior>("fireball", 1200), () => Blast("fireball", 180).gameObject);
		Spell("firewall", Shot<LobbedShotBehavior>("firewall", 1200), () =>
		{
			GameObject wall = Field("firewall", 420, 60, 10, 1, StatusConditions.NONE, 0, 0).gameObject;
			wall.AddComponent<FirewallExpansion>().timeTilFullScale = 1;
			return wall;
		});
		Spell("meteor", Shot<MeteorShotBehavior>("meteor", 900, 60), () => Blast("meteor", 320, StatusConditions.STUN, 2).gameObject);
		Spell("flamethrower", Shot<StraightPierceBehavior>("flamethrower", 900, 60), () => Hit("flamethrower", StatusConditions.NONE, 0, 0));

		Spell("icebolt", Shot<StraightShotBehavior>("icebolt", 1000, 50), () => Hit("icebolt", StatusConditions.SLOW, 5, 50));
		Spell("icebeam", Shot<BeamShotBehavior>("icebeam", 0), () => Beam("icebeam", StatusConditions.SLOW, 6, 60, 25, 24.95f));
		Spell("frostnova", Shot<LobbedShotBehavior>("frostnova", 1200), () =>
		{
			PersistentWeaponEffect nova = Field("frostnova", 0, 0, 4, 1, StatusConditions.SLOW, 3, 40);
			nova.gameObject.AddComponent<SphereCollider>().radius = 160;
			nova.collider.isTrigger = true;
			nova.gameObject.AddComponent<DisableTriggerSphere>().timeToDisable = 3;
			return nova.gameObject;
		});
		Spell("blizzard", Shot<LobbedShotBehavior>("blizzard", 1200), () =>
		{
			PersistentWeaponEffect storm = Field("blizzard", 1400, 2000, 10, 2, StatusConditions.SLOW, 2, 30);
			storm.destroyOrReturnToPoolAfter = false;		// the frost returns it when it has spread
			GroundFrostFromEdges frost = storm.gameObject.AddComponent<GroundFrostFromEdges>();
			frost.spawnCount = 64;
			return storm.gameObject;
		});

		Spell("gust", () =>
		{
			GameObject gust = Shot<StraightPierceBehavior>("gust", 1000, 80)();
			gust.GetComponent<StraightPierceBehavior>().effectAmountDecaysWithDistance = true;	// blows the near ones farther
			return gust;
		}, () => Hit("gust", StatusConditions.KNOCKBACK, 300, 600));
		Spell("whirlwind", Shot<StraightShotBehavior>("whirlwind", 700, 80), () => Hit("whirlwind", StatusConditions.KNOCKBACK, 450, 800));
		Spell("tornado", Shot<LobbedShotBehavior>("tornado", 1200), () => Field("tornado", 320, 320, 4, 0.5f, StatusConditions.KNOCKTO, 0, 200).gameObject);
		Spell("storm", Shot<LobbedShotBehavior>("storm", 1200), () => Strikes("storm", 6, 0.4f, 0.7f, "Prefabs/Effects/stormstrike"));
		Engine.RegisterPrefab("Prefabs/Effects/stormstrike", () =>
		{
			WeaponEffect strike = Blast("stormstrike", 100, StatusConditions.STUN, 1);
			strike.damage = 100;
			strike.gameObject.AddComponent<ChainLightningHit>().killDelay = 0.5f;
			return strike.gameObject;
		});

		Engine.RegisterPrefab("Prefabs/Items/boulder", Shot<StraightShotBehavior>("boulder", 1000, 60));
		Engine.RegisterPrefab("Prefabs/Effects/boulder", () =>
		{
			GameObject rock = Hit("boulder", StatusConditions.STUN, 2, 0);
			Obj("Splash", rock).AddComponent<StunSplash>().duration = 1;
			return rock;
		});
		Spell("splitearth", Shot<BeamShotBehavior>("splitearth", 0), () => Beam("splitearth", StatusConditions.STUN, 2, 0, 40, 24.95f));
		Spell("avalanche", Shot<LobbedShotBehavior>("avalanche", 1200), () => Strikes("avalanche", 5, 0.3f, 0.6f, "Prefabs/Effects/avalancherock"));
		Engine.RegisterPrefab("Prefabs/Effects/avalancherock", () =>
		{
			WeaponEffect rock = Effect<WeaponEffect>("avalancherock", 0, 0, 1, 1, StatusConditions.STUN, 1, 0);
			rock.damage = 200;
			rock.persistentHit = false;
			rock.gameObject.AddComponent<SphereCollider>().radius = 70;
			rock.collider.isTrigger = true;
			rock.gameObject.AddComponent<DisableTriggerSphere>().timeToDisable = 0.2f;
			return rock.gameObject;
		});
		Spell("earthquake", Shot<LobbedShotBehavior>("earthquake", 1200), () => Field("earthquake", 1400, 2000, 5, 1, StatusConditions.STUN, 0.8f, 0).gameObject);
	}

	static void Spell(string name, Func<GameObject> shot, Func<GameObject> effect)
	{
		Engine.RegisterPrefab("Prefabs/Items/" + name, shot);
		Engine.RegisterPrefab("Prefabs/Effects/" + name, effect);
	}

	// The shot; a size gives it a trigger box and a body (straight shots move by velocity and hit on contact).
	static Func<GameObject> Shot<T>(string name, float speed, float size = 0) where T : BaseWeapon
	{
		return () =>
		{
			GameObject shot = Obj(name);
			shot.AddComponent<tk2dSprite>();
			if (size > 0)
			{
				Box(shot, size, size, size).isTrigger = true;
				shot.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;	// flies on the enemies' plane
			}
			T weapon = shot.AddComponent<T>();
			weapon.speedFactor = speed;
			weapon.effectPrefab = Load("Prefabs/Effects/" + name);
			shot.AddComponent<PooledItem>();
			return shot;
		};
	}

	// An effect with a trigger box (none if width is 0); damage comes from the item.
	static T Effect<T>(string name, float width, float height, float duration, float collideWithin,
		StatusConditions status, float durationOrDistance, float amount) where T : WeaponEffect
	{
		GameObject go = Obj(name + "effect");
		if (width > 0)
			Box(go, width, height, 2000).isTrigger = true;
		T effect = go.AddComponent<T>();
		effect.fieldDuration = duration;
		effect.collideWithinTime = collideWithin;
		effect.status = status;
		effect.statusDurationOrDistance = durationOrDistance;
		effect.statusAmount = amount;
		go.AddComponent<PooledGameObject>();
		return effect;
	}

	// A burst that hits every enemy it overlaps once, as it appears.
	static WeaponEffect Blast(string name, float size, StatusConditions status = StatusConditions.NONE, float durationOrDistance = 0)
	{
		WeaponEffect blast = Effect<WeaponEffect>(name, size, size, 0.5f, 0.1f, status, durationOrDistance, 0);
		blast.persistentHit = false;
		return blast;
	}

	// The hit of a straight shot on the one enemy it touched.
	static GameObject Hit(string name, StatusConditions status, float durationOrDistance, float amount)
	{
		WeaponEffect hit = Effect<WeaponEffect>(name, 160, 160, 0.3f, 0.1f, status, durationOrDistance, amount);
		hit.isSingleTarget = true;
		return hit.gameObject;
	}

	// A field that acts on every enemy in it once a pulse, for its duration.
	static PersistentWeaponEffect Field(string name, float width, float height, float duration, float pulse,
		StatusConditions status, float durationOrDistance, float amount)
	{
		PersistentWeaponEffect field = Effect<PersistentWeaponEffect>(name, width, height, duration, duration, status, durationOrDistance, amount);
		field.effectPulseRateInSeconds = pulse;
		return field;
	}

	// Strikes over the whole field, each a prefab of its own, for a while.
	static GameObject Strikes(string name, float duration, float every, float chanceAtEnemy, string strikePath)
	{
		WeaponEffect field = Effect<WeaponEffect>(name, 0, 0, duration, 0, StatusConditions.NONE, 0, 0);
		CreateScreenTriggerEffects strikes = field.gameObject.AddComponent<CreateScreenTriggerEffects>();
		strikes.prefab = Load(strikePath);
		strikes.strikeTime = every;
		strikes.chanceToStrikeEnemy = chanceAtEnemy;
		return field.gameObject;
	}

	// A beam with the ground effects it leaves down its path until the spell is ready again.
	static GameObject Beam(string name, StatusConditions status, float durationOrDistance, float amount, int width, float groundTime)
	{
		BeamWeaponEffect beam = Effect<BeamWeaponEffect>(name, 0, 0, 0, 0, status, durationOrDistance, amount);
		beam.beamEffectWidth = width;
		beam.renderBeamTime = 1;
		GameObject ground = Obj(name + "ground");
		ground.AddComponent<tk2dSprite>();
		ground.AddComponent<ReturnToPoolAfterTime>().timeTilRTP = groundTime;
		ground.AddComponent<PooledGameObject>();
		beam.groundEffects = new GameObject[] { ground };
		return beam.gameObject;
	}
}
