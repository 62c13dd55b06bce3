using UnityEngine;

public class MeteorShotBehavior : BaseWeapon {
	
	
	private bool runOnce = false;	//a failsafe in case start() does not trigger, like when we query the pool

	/*** Use this for initialization ***/
	public virtual void Start () {

		base.Start();
		
		/******* Farther away so that it doesn't explode mid-air *******/
		this.transform.collider.enabled = false;

		Vector2 origin = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0f, Screen.width), Screen.height, 0));
		this.originPosition = new Vector3(origin.x, origin.y, this.originPosition.z);
		this.transform.position = this.originPosition;
	}

	private void Update(){
		if(!this.runOnce) {
			this.Start();
			this.runOnce = true;
		}

		/*** move the weapon object based on its own forward(magnitude-defined vector)';' NOT game object ***/
		this.transform.position = Vector3.MoveTowards(this.transform.position, this.landingPosition, Time.deltaTime * speedFactor);

		/*** Set 'landing' by screen position ***/
		Vector3 pointOnScreen = Camera.mainCamera.WorldToViewportPoint(this.transform.position);
		if(pointOnScreen.x < 0.0 || pointOnScreen.x > 1.0 || pointOnScreen.y < 0.0 || pointOnScreen.y > 1.0) {
			this.runOnce = false;
			this.pGO.ReturnToPool();
		}
		
		if(Vector2.Distance(this.transform.position, this.landingPosition) < 20) {
			this.transform.collider.enabled = true;
		}
		
		/*** set 'hitting' by landing ***/
		if(Vector2.Distance(this.transform.position, this.landingPosition) <= 0) {			
			instantiateEffect();
			this.runOnce = false;
			this.pGO.ReturnToPool();
		}
	}
}
