/*
 * Fades every material with _Color and every tk2dSprite under this object between fadeColor and
 * their starting colors. Start collects them, with their original colors, into two index-aligned
 * lists. Update advances a 0-to-1 progress over fadeInTimeInSecs and lerps each color. On
 * completion it snaps to the target, sends message to target, disables itself and optionally
 * destroys itself. transitionIn and transitionOut reverse direction mid-fade and re-enable Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Transition_FadeIn: MonoBehaviour 
{
	public Color fadeColor;
	public float fadeInTimeInSecs = 1f;
	public bool beginAtStart = true;
	public bool destroyComponentAfterTransition = false;
	public Component target;
	public string message;
	
	/// <summary>
	/// Progress from 0 to 1 along the current direction.
	/// </summary>
	private float scale = 0f;
	private float endTime = 0f;
	
	private bool show = true;
	
	private List<ColorSetFacade> colorSetters = new List<ColorSetFacade>();
	/// <summary>
	/// Entry i holds the starting color of colorSetters[i].
	/// </summary>
	private List<Color> originalColors = new List<Color>();
	
	void Start()
	{
		endTime = Time.time + fadeInTimeInSecs;
		getAllComponentsThatCanBeFaded();
		if(beginAtStart)
		{
			foreach(ColorSetFacade colorSetter in colorSetters)
			{
				colorSetter.setColor(fadeColor);	
			}
		}
	}
	
	void OnDestroy()
	{
	}
	
	void Update()
	{
		scale += Time.deltaTime / fadeInTimeInSecs;
		scale = Mathf.Clamp01(scale);

		int index = 0;
		foreach(ColorSetFacade colorSetter in colorSetters)
		{
			colorSetter.setColor(Color.Lerp(originalColor(index), targetColor(index), scale));
			index++;
		}
		if(isTransitionComplete())
		{
			if(target != null)
			{
				// With SendMessage's default options, an error is logged if no method named
				// message exists on target's object.
				target.SendMessage(message);
			}
			for(int i = 0; i < colorSetters.Count; i++)
			{
				colorSetters[i].setColor(targetColor(i));
			}
			enabled = false;
			if(destroyComponentAfterTransition)
			{
				MonoBehaviour.Destroy(this);
			}
		}
	}
	
	private void getAllComponentsThatCanBeFaded()
	{
		Renderer[] allRenderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach(Renderer rend in allRenderers)
		{
			if(rend != null && rend.materials != null && rend.materials.Length > 0)
			{
				foreach(Material mat in rend.materials)
				{
					if(mat.HasProperty("_Color"))
					{
						colorSetters.Add(new ColorSetFacade(mat));
						originalColors.Add(mat.color);
					}
				}
			}
		}
		tk2dSprite[] allSprites = gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach(tk2dSprite spr in allSprites)
		{
			colorSetters.Add(new ColorSetFacade(spr));
			originalColors.Add(spr.color);
		}
	}
	
	private Color originalColor(int index)
	{
		return show ? fadeColor : originalColors[index];
	}
	
	private Color targetColor(int index)
	{
		return show ? originalColors[index] : fadeColor;
	}
	
	public void toggleShow()
	{
		if(show)
		{
			transitionOut();
		}
		else
		{
			transitionIn();	
		}
	}
	
	public bool isTransitionComplete()
	{
		// Needs at least one collected component, since it reads colorSetters[0]; endTime ends the
		// fade even if that color never matches exactly.
		return colorSetters[0].color == targetColor(0) || Time.time > endTime;
	}
	
	public void transitionIn()
	{
		if(!show)
		{
			// Mirroring progress keeps the current color: at 0.3 fading out it becomes 0.7 fading
			// in, and endTime leaves 0.3 of fadeInTimeInSecs.
			scale = 1 - scale;
			show = true;
			endTime = Time.time + (1 - scale) * fadeInTimeInSecs;
			enabled = true;
		}
	}
	
	public void transitionOut()
	{
		if(show)
		{
			scale = 1 - scale;
			show = false;
			endTime = Time.time + (1 - scale) * fadeInTimeInSecs;
			enabled = true;
		}
	}	
	
	private class ColorSetFacade
	{
		private System.Object colorMe;
		private Type cType;
		public ColorSetFacade(System.Object c)
		{
			colorMe = c;
			cType = colorMe.GetType();
		}
		
		public void setColor(Color color)
		{
			// Compares exact runtime types, so subclasses of Material or tk2dSprite are not set
			// here and read as magenta below.
			if(cType == typeof(Material))
			{
				((Material)colorMe).color = color;
			}
			else if(cType == typeof(tk2dSprite))
			{
				((tk2dSprite)colorMe).color = color;
			}
		}
		
		public Color color
		{
			get
			{
				if(cType == typeof(Material))
				{
					return ((Material)colorMe).color;
				}
				else if(cType == typeof(tk2dSprite))
				{
					return ((tk2dSprite)colorMe).color;
				}
				else
				{
					return Color.magenta;
				}
			}
		}
	}
}
