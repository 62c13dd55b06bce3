using UnityEngine;

public class FadeOut : MonoBehaviour {

	public float fadeAmountPerFrame;
	public float timeStartFade;
	
	private PooledGameObject pGO;
	private float fadeStartTime;
	
	// Runs at each reuse from the pool too, so every use waits its delay again
	void OnEnable () {
		pGO = GetComponent<PooledGameObject>();
		fadeStartTime = Time.time + timeStartFade;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > fadeStartTime)	{
			
			tk2dSprite indicator = GetComponent<tk2dSprite>();
			if (indicator != null)
			{
				Color color = indicator.color;
				color.a -= fadeAmountPerFrame * Time.deltaTime;
				indicator.color = color;
				if (indicator.color.a <= 0)
				{
					color.a = 1;
					indicator.color = color;
					gameObject.SetActive(false);
					DestroyGameObject(transform.parent.gameObject);
				}
				return;
			}
			if (renderer != null)
			{
				Color color = renderer.material.color;
				
				color.a -= fadeAmountPerFrame * Time.deltaTime;
				// when using material.color, there's something weird happening where the color is changed, but the ACTUAL alpha is low
				// so, we just use the SetColor function instead
				renderer.material.SetColor("_Color", color);
				
				// basically, unless the material's actual alpha is changed enough, then don't destroy the object
				if (renderer.material.color.a <= 0)
				{
					color.a = 1;
					renderer.material.SetColor("_Color", color);
					gameObject.SetActive(false);
					DestroyGameObject(gameObject);
				}
			}
		}
	}
	private void DestroyGameObject(GameObject go) {
		if (pGO == null)
		{	
			Destroy(go);
		} else {
			pGO.ReturnToPool();
		}
	}
}
