using UnityEngine;

public class GetMoneyButton : MonoBehaviour 
{
	
	void OnClick() 
    {
        // Grants 1000 coins and calls the coin counter's FixedUpdate so the shown total updates at
        // once.
        PlayerStateManager.getPlayerState().collectCoin(1000);
        CoinCounter.Instance.FixedUpdate();
	}
}
