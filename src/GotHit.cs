/*
 * Shows a floating hit number: setHitValue writes the value, making normal hits red at the
 * original scale and critical hits end in "!" at 1.25 times scale. For critical hits, Update then
 * picks a random rainbow color every sixth frame.
 */
using UnityEngine;

public class GotHit : MonoBehaviour
{   
    public UILabel label;

    private bool isHitACrit;
    private float hitValue;
    private Vector3 ogScale;

    private int numFramesThisColor;


    void Awake()
    {
        // Saving the scale once lets a later normal hit undo the enlargement a critical hit
        // applied.
        this.ogScale = this.transform.localScale; 
    }
    public void setHitValue(float val, bool isCrit = false)
    {
        isHitACrit = isCrit;

        this.hitValue = val;
        this.label.text = hitValue + "";

        if (!isCrit)
        {
            this.label.color = Color.red;
            this.transform.localScale = ogScale;
        }
        else
        {
            this.label.text += "!";
            this.transform.localScale = ogScale*1.25f;
        }
    }

    void Update()
    {
        if (isHitACrit)
        {
            if (numFramesThisColor >= 5)
            {
                float ogAlpha = this.label.color.a;
                Color col = Motif.instance.RainbowColors[Random.Range(0, Motif.instance.RainbowColors.Length)];
                label.color = new Color(col.r, col.g, col.b, ogAlpha);
                numFramesThisColor = 0;
            }
            else
                numFramesThisColor++;

        }

    }
}
