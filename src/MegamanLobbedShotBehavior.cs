using UnityEngine;

// The arcane bolt: a lobbed shot charged by holding before release. Cannon sets the charged damage
// and whether it is a crit (the sweet spot); the effect it makes on landing hits with them.
public class MegamanLobbedShotBehavior : LobbedShotBehavior
{
	public float damage;
	public WeaponEffect weaponEffect;		// the effect prefab's WeaponEffect
	public bool isCrit;
	
	protected override GameObject createEffectPrefab(Vector3 position)
	{
		GameObject effect = base.createEffectPrefab(position);
		WeaponEffect wEffect = effect.GetComponent<WeaponEffect>();
		if(wEffect != null)
		{
			wEffect.damage = damage;
			wEffect.setCrit(isCrit);
		}
		return effect;
	}
}
