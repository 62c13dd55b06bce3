/*
 * Builds the end-of-level tally from the current stage's kill-count map. For each enemy type it
 * spawns a line prefab under this object, sets the line's sprite and count, and adds a slide-in
 * transition. Each transition waits half a second longer than the one before. The first four lines
 * stack downward in one column, and every later line goes in a second column to the right.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillSummary : MonoBehaviour
{
    public GameObject killSummaryLinePrefab;

    private Dictionary<Enemy, int> killCounts;
    private float yOffset = -98f;
    private float xOffset = 330f;

    void Start()
    {
        int c = 0;
        killCounts = StageManager.getCurrentStage().getEnemyKillCountsMap();

        Vector3 xStartOffset = Vector3.zero;
        //Center align
        if (killCounts.Keys.Count > 4)
        {
            xStartOffset = Vector3.zero;
        }
        else
        {
            // With four or fewer types only one column is used, so it is shifted half a column
            // width (165) right to stay centered.
            xStartOffset = Vector3.right * xOffset / 2.0f;
        }

        foreach (Enemy e in killCounts.Keys)
        {
            Vector3 pos = transform.position + xStartOffset;
            if (c >= 4)
            {
                pos += Vector3.right * xOffset;
                // Example: c = 5 lands in the second column one row down, at x + 330 and y - 98,
                // plus the start offset.
                pos += Vector3.up * yOffset * (c - 4);
            }
            else
            {
                pos += Vector3.up * yOffset * (c);
            }
            GameObject killSummaryLine = Instantiate(killSummaryLinePrefab, pos, Quaternion.identity) as GameObject;
            killSummaryLine.transform.parent = transform;
            KillSummaryLine summaryLine = killSummaryLine.GetComponent<KillSummaryLine>();
            summaryLine.enemy = e;
            summaryLine.killCount = killCounts[e];

            Transition_FromOffScreen transitionOffScreen = killSummaryLine.AddComponent<Transition_FromOffScreen>();
            transitionOffScreen.delaySpawnTime = c * 0.5f;
            transitionOffScreen.transitionInAtStart = true;

            c++;
        }
    }

    void Update()
    {

    }
}
