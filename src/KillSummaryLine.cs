/*
 * Shows one tally row. Setting enemy swaps the sprite to that type's dead-head image, looked up
 * through a static name table. Setting killCount writes the label as "x N".
 */
using System.Collections.Generic;
using UnityEngine;

public class KillSummaryLine : MonoBehaviour
{
    public static Dictionary<string, string> enemyNameToSpriteName;
    /// <summary>
    /// Runs once before the class is first used. The keys must match what Enemy.getName() returns.
    /// </summary>
    static KillSummaryLine()
    {
        enemyNameToSpriteName = new Dictionary<string, string>();
        enemyNameToSpriteName.Add("cyclops", "dead cyclops");
        enemyNameToSpriteName.Add("largeblob", "dead large blob");
        enemyNameToSpriteName.Add("mediumblob", "dead medium blob");
        enemyNameToSpriteName.Add("smallblob", "dead small blob");
        enemyNameToSpriteName.Add("ogre", "dead ogre");
        enemyNameToSpriteName.Add("skeleton", "dead skeleton");
        enemyNameToSpriteName.Add("armorskeleton", "dead skeleton armored");
        enemyNameToSpriteName.Add("zombie", "dead zombie");
    }

    public UISprite deadHeadSprite;
    public UILabel killCountText;

    public Enemy enemy
    {
        set
        {
            // The dictionary indexer throws KeyNotFoundException for any name not in the table, so
            // every enemy type that can appear in a tally needs an entry.
            deadHeadSprite.spriteName = enemyNameToSpriteName[value.getName()];
        }
    }

    public int killCount
    {
        set
        {
            // Example: a value of 7 shows as "x 7".
            killCountText.text = "x " + value;
        }
    }

	// Use this for initialization
	void Start ()
    {
	
	}
}
