/*
 * Draws the aiming crosshair and a 25-point line from cannonOrigin to the crosshair. Each frame
 * the crosshair spins faster with charge, and the inner sprite scales with the clamped charge.
 * During crit time the sprites and line cycle through Motif rainbow colors. Otherwise the line is
 * rainbow up to the charged segment and red after it, or fully red when overcharged. hide and
 * unhide toggle the sprites and collapse the line onto its origin.
 */
using UnityEngine;
using Vectrosity;

public class Crosshair : MonoBehaviour
{
	public float percentOfChargeReached;

	public SmoothMoves.Sprite outer;
	public SmoothMoves.Sprite inner;

	private VectorLine line;
	public bool overcharged;
	public float rotationRate;
	public Vector3 cannonOrigin;
	public Material lineMaterial;
	public Color Color_IgnoreAlpha;
	
	private Vector3 lineStart, lineEnd;
	private Color originalColor;
	private int numFramesThisColor = 0;
	private int colorIndex = 0;
	private int maxFramesToBeThisColor = 2;

	private bool isHidden = false;
	public bool isCritTime = false;
	
	/// <summary>
	/// Clamped to 0..1 for scale and spin, while the raw field drives the line segment indices.
	/// </summary>
	public float PercentOfChargeReached {
		get {
			return Mathf.Clamp01(percentOfChargeReached);
		}
	}
	
	public float RotationRate {
		get {
			return PercentOfChargeReached * rotationRate;
		}
	}
	
	void Start () {
		originalColor = Color_IgnoreAlpha;
		// setLinePositions spreads the 25 points evenly, giving 24 segments from cannon to
		// crosshair.
		line = new VectorLine("cannonLine", new Vector3[25], Color_IgnoreAlpha, lineMaterial, 20.0f, LineType.Continuous);
		
		Color c = Color_IgnoreAlpha;
		line.SetColor(withAlphaOfSecond(c, line.color));
		outer.SetColor(withAlphaOfSecond(c, outer.color));
		inner.SetColor(withAlphaOfSecond(c, inner.color));

		hide ();
	}
	
	void Update ()
	{
		// Crit time doubles the spin, e.g. full charge with rotationRate 90 turns at 180 per
		// second.
		transform.RotateAroundLocal(transform.forward, RotationRate * Time.deltaTime * (isCritTime ? 2 : 1));
		inner.transform.localScale = Vector3.one * PercentOfChargeReached;

		line.active = true;
        line.points3[0] = cannonOrigin;
		line.SetTextureScale (1f);

		if (!isHidden) 
		{
			line.Draw3D();
			setLinePositions(cannonOrigin, transform.position);
		} 
		else 
		{
			setLinePositions(cannonOrigin, cannonOrigin);
		}

		if (isCritTime) // rainbow
		{
			outer.transform.localScale = Vector3.one * 1.25f;

			// Each rainbow color holds for maxFramesToBeThisColor + 1 frames, then one frame
			// advances the index; with 2, that is three colored frames per step. The inner sprite
			// shows the next color.
			if (numFramesThisColor <= maxFramesToBeThisColor) {
				setOuterColor (Motif.instance.RainbowColors[colorIndex]);
				setInnerColor(Motif.instance.RainbowColors[(colorIndex + 1) % Motif.instance.RainbowColors.Length]);
				setLineColor(Motif.instance.RainbowColors[colorIndex]);
				numFramesThisColor++;
			}
			else
			{
				colorIndex++;
				if (colorIndex >= Motif.instance.RainbowColors.Length)
					colorIndex = 0;
				
				numFramesThisColor = 0;
			}
		} else { // default
			setOuterColor(Color_IgnoreAlpha);
			setInnerColor(Color_IgnoreAlpha);
			if (!overcharged) {
				// Uses the unclamped charge; at 0.5, segments 0 to 12 get a random rainbow color
				// and 13 to 24 turn red.
				line.SetColor(Motif.instance.RainbowColors[Random.Range(0, Motif.instance.RainbowColors.Length)], 0, (int) (percentOfChargeReached * 24));
				line.SetColor(Color.red, (int) (percentOfChargeReached * 24) + 1, 24);
			} else {
				line.SetColor(Color.red);
			}
			numFramesThisColor = 0;

			outer.transform.localScale = Vector3.one;
		}

	} //update







	public void hide() {
		isHidden = true;
		outer.gameObject.SetActive(false);
		inner.gameObject.SetActive(false);
	}


	public void unhide() {
		isHidden = false;
		outer.gameObject.SetActive(true);
		inner.gameObject.SetActive(true);
		setLineColor(new Color(line.color.r, line.color.g, line.color.b, 1f));
	}


	#region setting color
	void setOuterColor(Color color) {
		outer.SetColor(withAlphaOfSecond(color, outer.color));
	}
	
	void setInnerColor(Color color) {
		inner.SetColor(withAlphaOfSecond(color, inner.color));
	}
	
	void setLineColor(Color color) {
		line.SetColor(color);
	}

	Color withAlphaOfSecond(Color a, Color b) {
		return new Color(a.r, a.g, a.b, b.a);
	}
	#endregion



	#region line helper
	void setLinePositions(Vector3 start, Vector3 end) {
		for (int i = 0; i < line.points3.Length; i++) {
			line.points3[i] = Vector3.Lerp(start, end, (float) i / (float)(line.points3.Length - 1));
		}
	}
	#endregion



}
