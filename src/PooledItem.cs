/*
 * Pool hook for items that keeps detachable child effects alive: cleanup moves them under the
 * current stage, and renew takes them back as children before reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class PooledItem : PooledGameObject {
	
	private BaseWeapon baseWeapon;
	
	private List<NcDetachParent> ncDetachers;
	
	private void Awake()
	{
		baseWeapon = GetComponent<BaseWeapon>();
	}
	
	public override void Renew()
	{
		base.Renew();
		if(baseWeapon != null)
			baseWeapon.Renew();
		
		if(ncDetachers != null)
		{
			foreach(NcDetachParent d in ncDetachers)
			{
				d.transform.parent = transform;
			}
		}
	}
	public override void Cleanup()
	{
		base.Cleanup();
		// The children are collected only once, on the first cleanup, so Renew leaves them alone
		// before that.
		if(ncDetachers == null)
		{
			ncDetachers = new List<NcDetachParent>();
			foreach(NcDetachParent d in GetComponentsInChildren<NcDetachParent>())
			{
				ncDetachers.Add(d);
			}
		}
		
		foreach(NcDetachParent d in ncDetachers)
		{
			d.transform.parent = StageManager.getCurrentStage().transform;
		}
		
		
		if(baseWeapon != null)
			baseWeapon.Cleanup();
		
		iTween.Stop(gameObject);
	}
}
