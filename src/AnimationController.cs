/*
 * Chooses between a front and a side animation from the direction moved each physics step, keeping
 * only the chosen one active and playing.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	public Animation front;
	public Animation side;
	public int sustainedDirectionCount = 0;
	
	private Animation current = null;
	private Animation next = null;
	
	private Vector2 lastPosition;
	private Vector2 currentPosition;
	private Vector2 deltaPosition;
	private float magnitudeOfDeltaXToTurn = 0.5f;
	
	void Update () {	
	}
	
	void FixedUpdate (){
		currentPosition = transform.position;
		deltaPosition = (currentPosition - lastPosition).normalized;
		
		Animation next = null;
		if (deltaPosition.y < 0){
			next = front;
		}
		
		// This test comes after the front test, so it wins: a normalized step of (0.6,-0.8) picks
		// front, then side facing right with an x scale of +1. No movement, or straight-up
		// movement, keeps the current animation.
		if (Mathf.Abs(deltaPosition.x) > magnitudeOfDeltaXToTurn){
			next = side;
			side.transform.localScale = new Vector3(Mathf.Sign(deltaPosition.x) * 1, 1, 1);
		}
		
		if (next != null){
			swapCurrentAnimationTo(next);
		}
		
		lastPosition = currentPosition;
	}
	// Use this for initialization
	void Start () {
		// Front starts first so that current is set before any swap tries to stop it.
		playDefaultAnimation();
		lastPosition = transform.position;
		foreach (AnimationState state in front){
			state.speed = 0.5f;
		}
	}
	
	void playDefaultAnimation(){
		playAnimation(front);
	}
	
	void swapCurrentAnimationTo(Animation anim){
		if (current != anim){
			stopCurrentAnimation();
			playAnimation(anim);
		}
	}
	
	void playAnimation(Animation anim){
		anim.gameObject.SetActive(true);
		anim.Play();
		current = anim;
	}
	
	void stopCurrentAnimation(){
		current.Stop();
		current.gameObject.SetActive(false);
		current = null;
	}
}
