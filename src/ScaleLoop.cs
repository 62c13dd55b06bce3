using UnityEngine;

public class ScaleLoop : MonoBehaviour {
	
	//used to create an infinite loop for the chest opening up for a reward
	public float chestScaleTime;
	public iTween.EaseType chestScaleEaseType;
	public Vector3 chestScaleMultiplier;
	
	Transform _transform;
	void Awake () {
		_transform = transform;
	}
	void OnEnable () {
		iTween.ScaleTo(gameObject, 
					iTween.Hash(
						"time", chestScaleTime,
						"easeType", chestScaleEaseType,
						"looptype", iTween.LoopType.pingPong,
						"scale", new Vector3(
										_transform.localScale.x * chestScaleMultiplier.x, 
										_transform.localScale.y* chestScaleMultiplier.y, 
										_transform.localScale.z* chestScaleMultiplier.z)
						));
	}
}
