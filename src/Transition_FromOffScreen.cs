/*
 * Slides this object in from, or out to, a point off one screen edge. Awake takes the current
 * local position as showPosition, offsets it by 1.2 times Screen.height along fromDirection to get
 * hidePosition, and jumps there. Once delaySpawnTime has passed, Update moves toward the shown or
 * hidden point at moveSpeed units per second, overshooting by a bounce offset that shrinks each
 * cycle.
 */
using UnityEngine;

public class Transition_FromOffScreen: MonoBehaviour, ITransition {
	
	public FromDirection fromDirection;
	public float moveSpeed = 1500f;
	public float bounceAmount = 100f;
	public float bounceDecay = 2f;
	public float delaySpawnTime = 0f;
	public bool transitionInAtStart = true;
	public Vector3 hidePosition;
	public Vector3 showPosition;
	
	private Vector3 bounceOffset;
	
	private bool bounceToggle = false;
	private float spawnTime;
	private bool show = true;
	
	void Awake()
	{
		show = transitionInAtStart;
		setupTransitionVars();
		spawnTime = delaySpawnTime + Time.time;
	}
		
	private void setupTransitionVars()
	{
		float xDiff = 0f;
		float yDiff = 0f;
		
		float zPos = transform.localPosition.z;
		// The horizontal offset also uses the screen height; at a height of 800 both offsets are
		// 960 units.
		float screenModifier = Screen.height * 1.2f;
		float screenModifierWide = screenModifier;
		
		switch(fromDirection)
		{
			case FromDirection.TOP:
				yDiff = screenModifier;
				// Each bounce offset points past the show position, away from the side the object
				// enters from.
				bounceOffset = new Vector3( 0, -bounceAmount, 0 );
				break;
			case FromDirection.BOTTOM:
				yDiff = -screenModifier;
				bounceOffset = new Vector3( 0, bounceAmount, 0 );
				break;
			case FromDirection.LEFT:
				xDiff = -screenModifierWide;
				bounceOffset = new Vector3( bounceAmount, 0, 0 );
				break;
			case FromDirection.RIGHT:
				xDiff = screenModifierWide;
				bounceOffset = new Vector3( -bounceAmount, 0, 0 );
				break;			
		}
		
		showPosition = transform.localPosition;
		hidePosition = new Vector3( transform.localPosition.x + xDiff, transform.localPosition.y + yDiff, zPos );
		transform.localPosition = hidePosition;
	}
	
	void Update()
	{
		if(show)
		{
			transitionIn_Update();
		}
		else
		{
			transitionOut_Update();
		}
	}
	
	
	public bool isTransitionComplete()
	{
		// Checks x and y only, within 0.05 of the current goal; z is ignored.
		if(Vector2.Distance(transform.localPosition, show ? showPosition : hidePosition) <= 0.05)
		{
			return true;
		}
		return false;
	}
	
	public void transitionOut()
	{
		show = false;
	}
	
	public void transitionIn()
	{
		show = true;
	}
	
	private void transitionIn_Update()
	{
		if(Time.time < spawnTime)
		{
			return;
		}
		
		// MoveTowards lands exactly on its target when within one step, so these equality checks
		// can succeed.
		if( transform.localPosition == showPosition + bounceOffset )
		{
			if(bounceDecay > 0f)
			{
				// With bounceAmount 100 and bounceDecay 2, the overshoot goes 100, 50, 25 and so
				// on; a decay of 0 or less keeps it constant.
				bounceOffset /= bounceDecay;
			}
			bounceToggle = false;
		}
		else if( transform.localPosition == showPosition )
		{
			bounceToggle = true;
		}
		 
		transform.localPosition = Vector3.MoveTowards( transform.localPosition, showPosition + ( bounceToggle ? bounceOffset : Vector3.zero ), moveSpeed * Time.deltaTime );
	}
	
	private void transitionOut_Update()
	{
		if(Time.time < spawnTime)
		{
			return;
		}
		
		if( transform.localPosition == hidePosition + bounceOffset )
		{
			if(bounceDecay > 0f)
			{
				bounceOffset /= bounceDecay;
			}
			bounceToggle = false;
		}
		else if( transform.localPosition == hidePosition )
		{
			bounceToggle = true;
		}
		 
		transform.localPosition = Vector3.MoveTowards( transform.localPosition, hidePosition + ( bounceToggle ? bounceOffset : Vector3.zero ), moveSpeed * Time.deltaTime );
	}
	
	public enum FromDirection
	{
		TOP,
		BOTTOM,
		LEFT,
		RIGHT,
	}
}
