/*
 * At Start, shows the reward as stage number times 15, so stage 3 reads 45.
 */
using UnityEngine;

public class VictoryCoinRewardText : MonoBehaviour
{
    public UILabel text;

    void Start()
    {
        text.text = "You earned " + StageManager.getCurrentStageNum()*15 + " coins!";
    }
}
