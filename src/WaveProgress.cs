/*
 * Sets a progress bar target each frame and then lets ProgressBar.Update animate it. In a tutorial
 * stage the bar shows the share of dummies removed, under a Training label. Otherwise it shows
 * enemies killed over total spawns including subs, with a Level label.
 */
using UnityEngine;

public class WaveProgress : ProgressBar
{

    Stage currentStage;
    StageData stageData;
    float lastStageNum = -999;
    // Update is called once per frame
    void Update()
    {
        //show overall stage progress
        
        if (StageManager.isCurrentlyTutorialStage())
        {
            TutorialStage currentTS = StageManager.getCurrentStage() as TutorialStage;
            
            // With 3 spawned and 1 left, (3-1)/3 gives 0.667; Max(1, …) keeps a zero spawn count
            // from dividing by zero.
            setSliderValueTarget((float)(currentTS.numDummiesSpawned - currentTS.dummies.Count) / (float)Mathf.Max(1, currentTS.numDummiesSpawned));
            progressBarLabel.text = "Training";
            
        } else {
        	// The stage and its data are fetched only while no stage is cached, so the level label
        	// is set once per cached stage rather than every frame.
        	if (currentStage == null)
	        {
	            currentStage = StageManager.getCurrentStage();
	            stageData=null;
	            if (currentStage != null)
	            {
	                //no need to update this every frame
	                stageData = currentStage.getStageData();
	                if (lastStageNum != StageManager.getCurrentStageNum())
	                {
	                    setLabel("Level " + StageManager.getCurrentStageNum());
	                }
	            }
	
	        }
	
	        if (currentStage == null || stageData == null)
	        {
	            Debug.Log("WaveProgress: currentStage or stageData was null!");
	            // Writes sliderValue directly, bypassing the animated target, so a missing stage
	            // shows a full bar at once.
	            slider.sliderValue = 1;
	        }
	        else
	        {
	            setSliderValueTarget((float)currentStage.numEnemiesKilled / (float)stageData.getNumSpawnsIncludingSubs());
	        }
        }
        
        base.Update();
    }
}
