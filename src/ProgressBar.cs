using UnityEngine;

// A slider with a label; subclasses set a target value and the slider moves towards it smoothly.
public class ProgressBar : MonoBehaviour
{
	public UISlider slider;
	public UILabel progressBarLabel;
	public float fillSpeed = 1f;		// slider values per second
	
	private float sliderValueTarget = -1f;		// none yet
	
	protected void setLabel(string text)
	{
		progressBarLabel.text = text;
	}
	
	protected void setSliderValueTarget(float target)
	{
		if(!float.IsNaN(target))
		{
			sliderValueTarget = Mathf.Clamp01(target);
		}
	}
	
	protected void Update()
	{
		if(sliderValueTarget < 0f)
		{
			return;
		}
		float current = slider.sliderValue;
		float step = fillSpeed * Time.deltaTime;
		if(Mathf.Abs(sliderValueTarget - current) <= step)
		{
			slider.sliderValue = sliderValueTarget;
		}
		else
		{
			slider.sliderValue = current + Mathf.Sign(sliderValueTarget - current) * step;
		}
	}
}
