using UnityEngine;

public class LobbedShotBehavior : BaseWeapon {
	
	private Vector3 ogLocalScale;		//for testing
	
	private float totalDistance;	//for testing

	/*** Use this for initialization ***/
	public virtual void Start () {
		base.Start();
		this._transform = this.transform;
		this.ogLocalScale = this._transform.localScale;
		
		this.totalDistance = Vector2.Distance(originPosition, landingPosition);
	}

	/*** Update is called once per frame ***/
	protected void Update () {
		this._transform.position = Vector3.MoveTowards(this._transform.position, this.landingPosition, Time.deltaTime * speedFactor);
		Vector3 pointOnScreen = Camera.mainCamera.WorldToViewportPoint(this._transform.position);
		if((pointOnScreen.x < 0.0 || pointOnScreen.x > 1.0 || pointOnScreen.y < 0.0 || pointOnScreen.y > 1.0) && !this.IsInvoking("CallReturnToPool")) {
			this.Invoke("CallReturnToPool", 1);
		}

		if(Vector2.Distance(this._transform.position, landingPosition) == 0) {
			instantiateEffect();
			this.CancelInvoke("CallReturnToPool");
			pGO.ReturnToPool();
		}
		
	}

	private void CallReturnToPool() {
		pGO.ReturnToPool();
	}
	
  	/*** FixedUpdate is called just before applying physics. Use it for physics updates ***/
	protected void FixedUpdate(){
	}

}
