/*
 * Holds the player's movement states, which are ExtrasState components in its children, and calls
 * the current one's Move every physics step. ChangeState swaps the enabled state by type. Death
 * and respawn events turn this component and MoveTowards off and back on, which halts
 * FixedUpdate's calls to Move. Start applies the initial state's camera view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExtrasPlayerState : MonoBehaviour
{
    /// <summary>
    /// One entry per concrete type; a later component of the same type is not stored.
    /// </summary>
    Dictionary<Type, ExtrasState> playerStates;
    ExtrasState currentState;
    MoveTowards movement;

    void Awake()
    {
        var states = GetComponentsInChildren<ExtrasState>();
        playerStates = new Dictionary<Type, ExtrasState>();

        foreach (var state in states)
        {
            if (!playerStates.ContainsKey(state.GetType()))
            {
                playerStates.Add(state.GetType(), state);
            }

            // The first enabled state found becomes current, and every state met after it is
            // disabled; states before it keep their enabled flag.
            if (currentState == null)
            {
                if (state.enabled)
                    currentState = state;
            }
            else
            {
                state.enabled = false;
            }
        }

        movement = GetComponent<MoveTowards>();

        ExtrasEventsManager.OnPlayerDied += OnPlayerDied;
        ExtrasEventsManager.OnPlayerRespawned += OnPlayerRespawned;
    }

    void OnDestroy()
    {
        // Unsubscribing stops the static events from calling into a destroyed object.
        ExtrasEventsManager.OnPlayerDied -= OnPlayerDied;
        ExtrasEventsManager.OnPlayerRespawned -= OnPlayerRespawned;
    }

    void Start()
    {
        // Relies on at least one state having been enabled at Awake; otherwise currentState is
        // null here.
        currentState.ChangeCamera();
    }

    public ExtrasState ChangeState(System.Type newState)
    {
        ExtrasState resultState;
        if (playerStates.TryGetValue(newState, out resultState))
        {
            // Asking for the current state again changes nothing.
            if (!currentState.Equals(resultState))
            {
                currentState.enabled = false;

                resultState.enabled = true;

                currentState = resultState;
            }
        }
        else
        {
            Debug.Log("Can't find player state: " + newState);
        }

        // Returns the current state whether or not a switch happened, so the caller can apply its
        // camera.
        return currentState;
    }

    void FixedUpdate()
    {
        if (currentState != null)
            currentState.Move();
    }

    void OnPlayerDied()
    {
        enabled = false;
        if (movement != null)
            movement.enabled = false;
    }

    void OnPlayerRespawned()
    {
        enabled = true;
        if (movement != null)
            movement.enabled = true;
    }
}
