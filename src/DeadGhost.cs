/*
 * Plays a pooled ghost effect. Each time the object is enabled it restores its original scale and
 * mesh color, then grows from zero scale with iTween. The tween names FadeOut as its completion
 * callback, after which Update lowers the alpha until it reaches zero and hands the object back to
 * its pool. setHead can swap in an enemy-specific head texture and size.
 */
using UnityEngine;
 
public class DeadGhost: MonoBehaviour {
	
	public float scaleInTime;
	public float fadeOutTime;
	public SmoothMoves.BoneAnimation boneAnimation;
	
	private bool fadeOut = false;
	
	private Transform _transform;
	private PooledGameObject pGO;
	private Vector3 ogLocalScale;
	private Color ogColor;
	
	/// <summary>
	/// Captures the original scale and color once, so each reuse from the pool can start from them.
	/// </summary>
	private void Awake() {
		_transform = transform;
		ogLocalScale = _transform.localScale;
		ogColor = boneAnimation.mMeshColor;
		pGO = GetComponent<PooledGameObject>();
	}
	
	void OnEnable() {
		_transform.localScale = ogLocalScale;
		boneAnimation.mMeshColor = ogColor;
		ScaleIn();
	}
	
	void Update() {
		if(fadeOut) {
			Color c = boneAnimation.mMeshColor;
			// Alpha falls by deltaTime/fadeOutTime per frame, so a fadeOutTime of 0.5 at 60 fps
			// removes about 0.033 a frame and finishes in about 30 frames.
			c.a -= Time.deltaTime / fadeOutTime;
			boneAnimation.SetMeshColor(c);
			if(c.a <= 0f) {
				fadeOut = false;
				// Alpha is set back to 1 before deactivation so the pooled ghost is not left
				// invisible.
				c.a = 1f;
				boneAnimation.SetMeshColor(c);
				gameObject.SetActive(false);
				pGO.ReturnToPool();
			}
		}
	}
	
	private void ScaleIn() {
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "time", scaleInTime, "onComplete", "FadeOut"));
	}
	
	private void FadeOut() {
		fadeOut = true;
	}
	
	public void setHead(string enemyName) {
		// Matching is a case-sensitive substring test in this order, so a name containing both
		// "skeleton" and "ogre" gets the skeleton head; unmatched names keep their scale.
		if(enemyName.Contains("skeleton")) {
			boneAnimation.SwapTexture("EnemyAtlas1", "Ghost-Default-head", "EnemyAtlas1", "Ghost-Skeleton-head");
			_transform.localScale = new Vector3(10f, 10f, 10f);
		}
		else if(enemyName.Contains("zombie")) {
			boneAnimation.SwapTexture("EnemyAtlas1", "Ghost-Default-head", "EnemyAtlas1", "Ghost-Zombie-head");
			_transform.localScale = new Vector3(15f, 15f, 15f);
		}
		else if(enemyName.Contains("ogre")) {
			boneAnimation.SwapTexture("EnemyAtlas1", "Ghost-Default-head", "EnemyAtlas1", "Ghost-Ogre-head");
			_transform.localScale = new Vector3(18f, 18f, 18f);
		}
		else if(enemyName.Contains("cyclops")) {
			boneAnimation.SwapTexture("EnemyAtlas1", "Ghost-Default-head", "EnemyAtlas1", "Ghost-Cyclops-head");
			_transform.localScale = new Vector3(22f, 22f, 22f);
		}
		else {
			boneAnimation.SwapTexture("EnemyAtlas1", "Ghost-Default-head", "EnemyAtlas1", "Ghost-Default-head");
		}
	}
}
