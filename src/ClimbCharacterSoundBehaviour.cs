/*
 * Drives climb sounds from animator state callbacks through the SoundCharacter given by
 * SetSoundPlayer. Entering the climb state plays a grab sound. Footstep sounds are timed to each
 * loop of the climb animation. Leaving the climb state arms one jump sound. Per-frame sounds only
 * run after a HangJump state is entered inside the state machine, and they stop when the machine
 * is exited.
 */
using UnityEngine;

public class ClimbCharacterSoundBehaviour : CustomBehaviour 
{
    private readonly int m_ClimbHash = Animator.StringToHash("Climb");
    private readonly int m_HangJumpHash = Animator.StringToHash("HangJump");

    /// <summary>
    /// Must be set through SetSoundPlayer before any state fires, since every sound call goes
    /// through it.
    /// </summary>
    private SoundCharacter soundPlayer;

    /// <summary>
    /// Remembers which half of the climb cycle last played, so each half sounds once per loop.
    /// </summary>
    private enum LastPlayed
    {
        None,
        Middle,
        Last
    }

    /// <summary>
    /// True from entering Climb until leaving it; it also keeps the grab sound from repeating on
    /// re-entry.
    /// </summary>
    private bool canPlayClimbSound;
    private bool stateEnabled;

    private LastPlayed last;

    /// <summary>
    /// Set on state machine entry and consumed by the first HangJump state, which turns
    /// stateEnabled on.
    /// </summary>
    private bool ignoreState;
    private bool playJumpSound;

    public void SetSoundPlayer(SoundCharacter soundController)
    {
        soundPlayer = soundController;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The grab sound plays on Climb entry even when stateEnabled is still false.
        if(!canPlayClimbSound && stateInfo.shortNameHash == m_ClimbHash)
        {
                canPlayClimbSound = true;
                soundPlayer.PlayClimbGrab();          
        }
        else if(ignoreState &&
            stateInfo.shortNameHash == m_HangJumpHash)
        {
            ignoreState = false;
            stateEnabled = true;
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(stateInfo.shortNameHash == m_ClimbHash)
        {
            canPlayClimbSound = false;
            // Leaving Climb arms a single jump sound for a later update.
            playJumpSound = true;
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(stateEnabled)
        {
            // Skipped while layer 0 is blending between states, so partial poses do not trigger
            // steps.
            if (animator.IsInTransition(0))
                return;

            if (canPlayClimbSound)
            {
                // Only near-full forward input, in either direction, counts as climbing movement.
                var forward = Mathf.Abs(animator.GetFloat(PlayerDot.HashPara.forward));
                if (forward > 0.95f)
                {
                    // Keeps the fraction of the current loop; for example, normalizedTime 2.1
                    // gives 0.1.
                    float repeat = Mathf.Repeat(stateInfo.normalizedTime, 1);
                    // Phase 0 to 0.2 and phase 0.5 onward each play once per loop by alternating
                    // last, giving two steps per cycle; last is not reset between climbs.
                    if (repeat <= 0.2f && last != LastPlayed.Middle)
                    {
                        last = LastPlayed.Middle;
                        soundPlayer.PlayClimbSound();
                    }
                    else if (repeat >= 0.5f && last != LastPlayed.Last)
                    {
                        last = LastPlayed.Last;
                        soundPlayer.PlayClimbSound();
                    }
                }
            }
            else if (playJumpSound)
            {
                // The jump sound waits until the jump parameter reaches 0.66, then plays once.
                if(animator.GetFloat(PlayerDot.HashPara.jump) >= 0.66f)
                {
                    playJumpSound = false;
                    soundPlayer.PlayClimbJumpSound();
                }
            }
        }      
    }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        ignoreState = true;
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        // Disables all update-time sounds; flags set in other callbacks keep their values.
        stateEnabled = false;
    }
}
