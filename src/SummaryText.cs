/*
 * Builds the end-of-stage summary at Start. Depending on StageManager's mode flags, it adds text
 * lines for a perfect round, for normal-stage stats and reward, or for a bonus-stage win or loss,
 * and plays the matching clip. Each line is a prefab instance that slides in from the right,
 * placed 50 units below the previous line and delayed 0.25 seconds after it.
 */
using UnityEngine;

public class SummaryText : MonoBehaviour
{
	public GameObject summaryTextPrefab;
	public UILabel levelText;
	public AudioClip bonusWin;
	public AudioClip bonusFail;
	
	float yOffset;
	float timeOffset;
	private float yOffsetAmount = -50.0f;
	private float timeOffsetAmount = 0.25f;
	void Start ()
	{
		if(levelText != null)
		{
			levelText.text = "Stage " + StageManager.getCurrentStageNum() + " Complete!";
		}
		timeOffset = timeOffsetAmount;
		
		// A perfect round means current lives equal the stashed lives outside a bonus stage;
		// without a stashed state the line is skipped.
		if(PlayerStateManager.getStashedPlayerState() != null && PlayerStateManager.getPlayerState().getLives() == PlayerStateManager.getStashedPlayerState().getLives() &&
			!StageManager.isCurrentlyBonusStage)
		{
			createSummaryItemWithText("Perfect round bonus!");
		}
		
		if(!StageManager.isCurrentlyBonusStage && !StageManager.isCurrentlyBossStage)
		{		
			createSummaryItemWithText("Accuracy: " + "^3" + RoundStats.Instance.getCurrentRoundStatsData().getshotAccuracyInPercent().ToString("0.00") + "%");
			createSummaryItemWithText("Lives remaining: " + "^3" + PlayerStateManager.getPlayerState().getLives());
				
			createSummaryItemWithText("Level Reward! " + "^3" + StageManager.getCurrentStage().getStageData().getRewardGold() + " gold");
			if(audio)
			{
				audio.PlayOneShot(bonusWin);
			}
		}
		else if (StageManager.isCurrentlyBonusStage)
		{
			// The cast relies on the bonus flag meaning the current stage is a BonusStage.
			if((StageManager.getCurrentStage() as BonusStage).didPlayerWin())
			{
				if(audio)
				{
					audio.PlayOneShot(bonusWin);
				}
				createSummaryItemWithText("NICE SHOT!");
				createSummaryItemWithText("Enjoy the prize!");
			}
			else
			{
				if(audio)
				{
					audio.PlayOneShot(bonusFail);
				}
				createSummaryItemWithText("Ouch!");
				createSummaryItemWithText("Too bad...");
				createSummaryItemWithText("Maybe next time!");
			}
		}
		else if (StageManager.isCurrentlyBossStage)
		{
			
		}
	}
	
	void createSummaryItemWithText(string text)
	{
		GameObject summaryTextObj = (GameObject)Instantiate(summaryTextPrefab, summaryTextPrefab.transform.position, Quaternion.identity);
		summaryTextObj.transform.position += new Vector3(0, yOffset, 0);
		summaryTextObj.transform.parent = transform;
		summaryTextObj.transform.localPosition = new Vector3(summaryTextObj.transform.localPosition.x, summaryTextObj.transform.localPosition.y, -0.1f);
		// If the prefab is inactive, the transition's Awake reads fromDirection and delaySpawnTime
		// only at SetActive(true) below, after they are set here.
		Transition_FromOffScreen fromOffScreen = summaryTextObj.AddComponent<Transition_FromOffScreen>();
		fromOffScreen.fromDirection = Transition_FromOffScreen.FromDirection.RIGHT;
		// The first three lines get delays of 0.25, 0.5 and 0.75 seconds and y offsets of 0, -50
		// and -100.
		fromOffScreen.delaySpawnTime = timeOffset;
		fromOffScreen.bounceAmount = 0f;
		
		tk2dTextMesh te = summaryTextObj.GetComponent<tk2dTextMesh>();
		te.text = text;
		te.Commit();
		summaryTextObj.SetActive(true);
		summaryTextObj.transform.parent = transform;
		
		timeOffset += timeOffsetAmount;
		yOffset += yOffsetAmount;
	}
	
	void Update ()
	{
		
	}
}
