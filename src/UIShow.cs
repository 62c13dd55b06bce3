/*
 * Shows or hides its GameObject on each game-state change: in every state when activeAllGameStates
 * is set, otherwise only in states listed in activeStates. A Transition_FromOffScreen component,
 * if present, slides it in or out instead of toggling it active.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIShow : MonoBehaviour, IGameStateObserver
{
    public bool activeAllGameStates;
    public GameStates[] activeStates;
    void Start()
    {
        GameState.attachObserver(this);
    }

    void OnDestroy()
    {
        GameState.detachObserver(this);
    }

    public void updateGameState(GameStates state)
    {
        // Enum values are boxed into the ArrayList, and Contains compares them with Equals, so
        // matching is by value.
        var a = new ArrayList(activeStates);
        if (a.Contains(state) && !activeAllGameStates)
            show();
        else if (activeAllGameStates)
            show();
        else
            hide();
    }

    void hide()
    {
        Transition_FromOffScreen tfos = gameObject.GetComponent<Transition_FromOffScreen>();
        if (tfos != null) tfos.transitionOut();
        else gameObject.SetActive(false);
    }

    void show()
    {
        Transition_FromOffScreen tfos = gameObject.GetComponent<Transition_FromOffScreen>();
        if (tfos != null) tfos.transitionIn();
        else gameObject.SetActive(true);
    }
}
