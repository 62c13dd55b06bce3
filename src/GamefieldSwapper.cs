/*
 * Changes the play-field background sprite by chapter as the game state changes. As a game-state
 * observer it reacts to pre-game, pre-round, shop and play states; when the chapter differs from
 * the last one shown it has GamefieldObscurer cover the field and call doTheSwap once covered, so
 * the change happens out of sight. The main menu resets it to sprite 5.
 */
using UnityEngine;

public class GamefieldSwapper : MonoBehaviour, IGameStateObserver
{
    private tk2dSprite bgSprite;
    public static GamefieldSwapper instance;

    private int lastChapterNum = -1;

    public void updateGameState(GameStates state)
    {
        switch (state)
        {
            case GameStates.PRE_GAME:
            case GameStates.NORMAL_ROUND_PRE:
            case GameStates.SHOP_PRE:
            case GameStates.SHOP:
            case GameStates.PLAY:
                updateGameField();

                break;
            case GameStates.MAIN_MENU:
                resetVars();
                break;
        }
    }

    void Awake()
    {
        instance = this;
        bgSprite = GetComponent<tk2dSprite>();

        GameState.attachObserver(this);
    }

	void OnDestroy ()
	{
        GameState.detachObserver(this);
	}

    private void updateGameField()
    {   
        if (GameManager.needTeachSpell1)
        {
            this.bgSprite.spriteId = 5;
            // Resetting to -1 makes the next check outside this case trigger a swap.
            lastChapterNum = -1;
        }
        else
        {
            int chapter = StageManager.getChapterNumber();

            if (lastChapterNum != chapter)
            {
                lastChapterNum = chapter;
               GamefieldObscurer.fadeInThenOut(this.gameObject, "doTheSwap");
            }
        }
    }

    private void doTheSwap()
    {
        if (lastChapterNum > 5)
            lastChapterNum = 5;

        // Chapters map to the sprite id one lower, capped at chapter 5: chapter 1 shows sprite 0
        // and chapter 7 shows sprite 4.
        bgSprite.spriteId = lastChapterNum - 1;
    }

    // make it easier at certain times to skip to a particular chapter
    public void doTheSwapExplicit(int i)
    {
        bgSprite.spriteId = i;
    }

    private void resetVars()
    {
        lastChapterNum = -1;
        this.bgSprite.spriteId = 5;
    }
}
