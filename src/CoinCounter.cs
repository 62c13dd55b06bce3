/*
 * Shows the player's coin count on a tk2d text mesh or, failing that, an NGUI label. It rewrites
 * the text only when the count differs from the last value shown.
 */
using UnityEngine;

public class CoinCounter : MonoBehaviour
{
	public static CoinCounter Instance;
	private tk2dTextMesh textMesh;
    private UILabel label;
    
    /// <summary>
    /// Starts at a value the count won't match, so the first FixedUpdate always writes the text.
    /// </summary>
    private float lastCoinsCount = -9999f;

    void Awake()
    {
        Instance = this;    
    }

    // Use this for initialization
    void Start()
    {
        textMesh = gameObject.GetComponent<tk2dTextMesh>();
        label = gameObject.GetComponent<UILabel>();
    }

    public void FixedUpdate()
    {
        if(PlayerStateManager.getPlayerState().getCoins() != lastCoinsCount)
		{
            lastCoinsCount = PlayerStateManager.getPlayerState().getCoins();
            string coinsText = "" + PlayerStateManager.getPlayerState().getCoins();
            if(textMesh != null)
            {
                textMesh.text = coinsText;
                // Commit makes the tk2d mesh rebuild with the new text.
                textMesh.Commit();
            }
            else if(label != null)
            {
                label.text = coinsText;
            }
        }
    }
}
