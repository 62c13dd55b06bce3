using UnityEngine;

public class GetHeartsButton : MonoBehaviour 
{
	
	void OnClick() 
    {
        // Adds one life and refreshes the lives display at once by calling its FixedUpdate
        // directly.
        PlayerStateManager.getPlayerState().addLife(1);
        LivesCountUpdater.Instance.FixedUpdate();	
	}
}
