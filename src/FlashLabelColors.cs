/*
 * Cycles a label's color through a list for a set span of time, then restores its starting color.
 * Start fixes the time window and saves the color; Update counts frames and steps to the next
 * color, wrapping around the list.
 */
using UnityEngine;

public class FlashLabelColors : MonoBehaviour
{

    //helper variable to track colors
    private int colorIndex=0;
    //the label the script will manipulate
    public UILabel label;

    //all the colors you want to flash  
    public Color[] colors;

    //number of frames to stay on a color;
    public float framesPerColor;

    //how many frames have stayed on this color so far?
    private int frameCount=0;
    //how long to flash colors
    public float timeToFlash;

    //once you are done, what color should you end up with?
    private Color ogColor;
    //the delay until first flash;
    public float delay;
    //when does the last flash happen?
    private float stopTime;
    //when does the first flash happen?
    private float startTime;
        
    // Use this for initialization
    void Start()
    {
        // Times are absolute game time: started at t=5 with delay 1 and timeToFlash 2, flashing
        // runs from t=6 until t=8.
        startTime = Time.time + delay;
        stopTime = Time.time + timeToFlash + delay;
        ogColor = this.label.color;

    }

    // Update is called once per frame
    void Update()
    {
        //before the last flash has happened and after the initial delay
        if (timeToFlash != 0 && stopTime > Time.time && Time.time >= startTime)
        {
            // With framesPerColor 3, three frames only count up and the fourth swaps the color, so
            // each color lasts four frames.
            if (frameCount < framesPerColor)
            {
               frameCount++;
               return;
            }
            else
            {
                frameCount = 0;
                label.color = colors[colorIndex % (colors.Length)];
                colorIndex++;
                      
            }
 
        }//after the flash is over, return to the original color 
        else if(timeToFlash != 0 && Time.time >= startTime)
        { 
            this.label.color = ogColor;
            // Setting 0 stops both branches from running again, so the restore happens once; a
            // timeToFlash of 0 never flashes.
            timeToFlash = 0f;
        }



    }
}
