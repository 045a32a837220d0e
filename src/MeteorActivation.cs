/*
 * Starts the meteor flight sound on enable when isActivable is false, or on an activator entering
 * when it is true.
 */
using UnityEngine;

public class MeteorActivation : MonoBehaviour, IActivable
{
    public MeteorSoundController SoundController;
    public bool isActivable;

    /// <summary>
    /// OnEnable runs on every activation of the object, so a non-activable meteor plays again each
    /// time it is re-enabled.
    /// </summary>
    void OnEnable()
    {
        if (isActivable)
            return;

        if(SoundController)
        {
            SoundController.PlayFlightSound();
        }

    }

    #region IActivable implementation
    public void OnActivatorEnter()
    {
        if (!isActivable)
            return;
        else
            if (SoundController)
            {
                SoundController.PlayFlightSound();
            }
    }

    public void OnActivatorRestart()
    {
    }

    #endregion
}
