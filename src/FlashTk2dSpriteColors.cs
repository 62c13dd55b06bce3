/*
 * Flashes a tk2d sprite through a list of colors for a timed window after an optional delay, then
 * puts back the color it had at Start. Each frame in the window either counts toward
 * framesPerColor or advances to the next color.
 */
using UnityEngine;

public class FlashTk2dSpriteColors : MonoBehaviour
{

    //helper variable to track colors
    private int colorIndex=0;
    //the sprite the script will manipulate
    public tk2dSprite sprite;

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
        startTime = Time.time + delay;
        // The window is fixed once, in absolute game time, so changing delay or timeToFlash later
        // doesn't move it.
        stopTime = Time.time + timeToFlash + delay;
        ogColor = this.sprite.color;

    }

    // Update is called once per frame
    void Update()
    {
        //before the last flash has happened and after the initial delay
        if (timeToFlash != 0 && stopTime > Time.time && Time.time >= startTime)
        {
            if (frameCount < framesPerColor)
            {
               frameCount++;
               return;
            }
            else
            {
                frameCount = 0;
                // The modulo wraps the index, e.g. with 3 colors the fifth change shows colors[1].
                sprite.color = colors[colorIndex % (colors.Length)];
                colorIndex++;
                      
            }
 
        }//after the flash is over, return to the original color 
        else if(timeToFlash != 0 && Time.time >= startTime)
        { 
            this.sprite.color = ogColor;
            // Marking timeToFlash as 0 makes this restore run only once, as a value of 0 means no
            // flash at all.
            timeToFlash = 0f;
        }



    }
}
