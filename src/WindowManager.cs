/*
 * Opens windows in response to game states and exposes the last awoken instance as a static
 * singleton. Screen prefabs are parented under the main camera, and their prefab position becomes
 * a camera-relative offset. NGUI prefabs are then moved under an anchor. Instances made with
 * dontDestroy are cached by prefab, so later requests reactivate the same object instead of making
 * a new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowManager : MonoBehaviour, IGameStateObserver
{
    private GameStates currentState;

    public GameObject mainMenuPrefab;
    public GameObject gameOverScreenPrefab;
    public GameObject victoryScreenPrefab;
    public GameObject victoryItemRewardScreenPrefab;
    public GameObject endOfGameScreenPrefab;
    public GameObject shopWindowPrefab;
    public GameObject levelAnnouncementPrefab;
    public GameObject howToPlayPrefab;
    public GameObject bonusEndPrefab;
    public GameObject pauseMenuPrefab;
    public GameObject dangerPrefab;
    public GameObject bossVictoryScreenPrefab;
    public GameObject difficultySelectionScreenPrefab;
    public GameObject loadSavedGameScreenPrefab;
    public GameObject newGameSelectSaveSlotScreenPrefab;

    public GameObject NGUIAnchor;
    public GameObject StaticNGUIAnchorUnder;
    
    /// <summary>
    /// Null until Awake runs; each Awake overwrites it.
    /// </summary>
    private static WindowManager instance = null;
    
    public static WindowManager Instance
    {
        get { return instance; }
    }

    //keep track of everything we don't want to destroy on level load
    Dictionary<GameObject, GameObject> dontDestroys = new Dictionary<GameObject, GameObject>();
    
    void Awake()
    {
        instance = this;
        GameState.attachObserver(this);
    }


    void OnDestroy()
    {
        GameState.detachObserver(this);
    }

    public void updateGameState(GameStates state)
    {
        switch (state)
        {
            case GameStates.PLAY:
            case GameStates.BONUS_ROUND:
                // Cached, so every PLAY or BONUS_ROUND reuses one level announcement.
                instantiateNGUI(levelAnnouncementPrefab, true);
                break;
            case GameStates.TEACH_SPELL:
                instantiateNGUI(howToPlayPrefab, false);
                break;
            case GameStates.DANGER_APPROACHING:
                instantiateNGUI(dangerPrefab, false);
                break;

            case GameStates.PRE_GAME:
                break;
            case GameStates.MAIN_MENU:
                instantiateWindowPrefab(mainMenuPrefab);
                // The main menu screen is new each time, while the shop window is shared with the
                // SHOP state through the cache.
                instantiateNGUI(shopWindowPrefab, true);
                break;
            case GameStates.SHOP:
                instantiateNGUI(shopWindowPrefab, true);
                break;
            case GameStates.BONUS_END:
                instantiateWindowPrefab(bonusEndPrefab);
                break;
            case GameStates.GAMEOVER:
                instantiateWindowPrefab(gameOverScreenPrefab);
                break;

            case GameStates.VICTORY:
                // Checks run from the most specific case: a boss on the last stage gets the
                // end-of-game screen, any other boss the boss victory screen, everything else the
                // normal one.
                if (StageManager.isLastStage() && StageManager.isCurrentlyBossStage)
                {
                    instantiateWindowPrefab(endOfGameScreenPrefab);
                }
                else if (StageManager.isCurrentlyBossStage)
                {
                    instantiateWindowPrefab(bossVictoryScreenPrefab);
                }
                else
                {
                    instantiateWindowPrefab(victoryScreenPrefab);
                }
                break;
                
            default:
                break;
        }

    }
    public GameObject instantiateWindowPrefab(GameObject windowPrefab)
    {
        GameObject go = (GameObject)GameObject.Instantiate(windowPrefab);
        // The prefab's position is read before parenting and then set as the local position, so it
        // is kept relative to the camera.
        Vector3 pos = go.transform.position;
        go.transform.parent = Camera.main.transform;
		go.transform.localPosition = pos;
        return go;
    }

    public GameObject instantiateNGUI(GameObject guiGO, bool dontDestroy = false, GameObject UIAnchor = null)
    {
        GameObject go;
        // Keyed by prefab: a cached instance is reused as it is, otherwise a fresh one is made
        // under the camera.
        if (!dontDestroys.TryGetValue(guiGO,out go))
        {
            go = instantiateWindowPrefab(guiGO);
        }

        if (UIAnchor == null)
        {
            UIAnchor = NGUIAnchor;
        }

        if (go != null)
        {
            // Scale and local position are saved and restored around the reparent. The layout
            // under the anchor then matches the prefab instead of keeping the old world placement.
            Vector3 oldScale = go.transform.localScale;
            Vector3 oldLocalPos = go.transform.localPosition;
            go.transform.parent = UIAnchor.transform;
            // Only a custom anchor gets a UnitHUD targeting it; the default anchor gets none.
            if (UIAnchor != NGUIAnchor)
            {
                go.AddComponent<UnitHUD>().target = UIAnchor.transform;
            }
            go.transform.localScale = oldScale;
            go.transform.localPosition = oldLocalPos;
            go.SetActive(true);
            // Only the first instance per prefab is stored, and later ones never replace it.
            if (dontDestroy && !dontDestroys.ContainsKey(guiGO))
                dontDestroys.Add(guiGO, go);
        }
        return go;
    }
    void Start()
    {
    }
}
