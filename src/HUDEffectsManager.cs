/*
 * Animates the HUD when coins or lives change, by comparing each frame's counts with the last
 * frame's. A coin gain adds a scale tween to the coin label; a lost life scales and shakes the
 * heart label and sprite, plays heart particles and the hurt sound. More lives or fewer coins only
 * update the stored counts.
 */
using UnityEngine;

public class HUDEffectsManager : MonoBehaviour 
{
    public UILabel coinsLabel;
    public UISprite coinsSprite;
    public UILabel heartsLabel;
    public UISprite heartsSprite;

    public ParticleSystem heartLostParticles;
    public AudioClip hurtAudio;

    private Vector3 ogHeartsLabelPos;
    private Vector3 ogHeartsSpritePos;

    /// <summary>
    /// Computed on the first lost life and then reused; Vector3.zero marks it as not yet computed.
    /// </summary>
    private Vector3 heartParticlesPos = Vector3.zero;
	// Use this for initialization
	void Start ()
    {
        // Seeding from the current state keeps the starting counts from being seen as a change on
        // the first Update.
        lastNumCoins = PlayerStateManager.getPlayerState().getCoins();
        lastNumHearts = PlayerStateManager.getPlayerState().getLives();

        this.ogHeartsLabelPos = heartsLabel.transform.position;
        this.ogHeartsSpritePos = heartsSprite.transform.position;
	}

    private int lastNumHearts;   
    private int lastNumCoins;

    
	// Update is called once per frame
	void Update ()
    {	
        int numHearts = PlayerStateManager.getPlayerState().getLives();
        int numCoins = PlayerStateManager.getPlayerState().getCoins();


        if (numCoins != lastNumCoins)
        {
            // The tween is added only when the label has none, so gains during a running tween
            // don't stack; the stored count still updates.
            if ((numCoins > lastNumCoins) && 
                (coinsLabel.gameObject.GetComponents<ScaleTween>().Length == 0))
            {
                ScaleTween scale = coinsLabel.gameObject.AddComponent<ScaleTween>();
                scale.scale = scale.gameObject.transform.localScale * 1.5f;
                scale.time = .5f;
                scale.loopType = iTween.LoopType.none;
                scale.easeType = iTween.EaseType.easeOutSine;
            }
            lastNumCoins = numCoins;
        }

        if (numHearts != lastNumHearts)
        {
            //don't do the effects if it's a heal
            if (numHearts < lastNumHearts)
            {
                if (heartParticlesPos == Vector3.zero)
                {
                    heartParticlesPos = heartsSprite.transform.position;
                    // Converts the heart from the NGUI camera's world space to screen space and
                    // then into the main camera's world space, so the particles appear over the
                    // heart.
                    heartParticlesPos = UICamera.currentCamera.WorldToScreenPoint(heartParticlesPos);
                    heartParticlesPos = Camera.main.ScreenToWorldPoint(heartParticlesPos);
                    heartLostParticles.transform.position = heartParticlesPos;
                }
                //Make the heart bigger
                    if (heartsLabel.gameObject.GetComponents<ScaleTween>().Length == 0)
                    {
                        ScaleTween scale = heartsLabel.gameObject.AddComponent<ScaleTween>();
                        scale.scale = scale.gameObject.transform.localScale * 1.5f;
                        scale.time = .5f;
                        scale.loopType = iTween.LoopType.none;
                        scale.easeType = iTween.EaseType.easeOutSine;
                    }
 
                //Make the heart shake

                iTween.ShakeRotation(heartsLabel.gameObject, new Vector3(0,0,50.0f),1f);
                iTween.ShakeRotation(heartsSprite.gameObject, new Vector3(0,0,-50.0f), 1f);

                //blow up a heart
                heartLostParticles.Play();
                this.audio.PlayOneShot(hurtAudio);
            }
            lastNumHearts = numHearts;
        }
        else
        {
            // Emission stops on the first frame without a change in lives, leaving the burst from
            // the loss to play out.
            heartLostParticles.Stop();
        }
	}
}
