/*
 * Routes notification callbacks to ambient and background audio. Starting switches to the
 * Stonehenge background. Ending applies this station's ambient, then either plays the final sound
 * and mutes the backgrounds or returns to the main background. Cancelling also returns to the main
 * background.
 */
using UnityEngine;

public class ChangeStation : MonoBehaviour, INotify
{
    public enum Stations
    {
        SUMMER = 1,
        AUTUMN = 2,
        SPRING = 3,
        WINTER = 4
    }

    public AmbientManager ambientManager;
    public BackgroundMixerManager backgroundManager;
    public FinalSoundController finalSoundController;

    public Stations station;


    public void OnStart()
    {
        backgroundManager.changeAtStonehengeBackground();
    }

    public void OnEnd()
    {
        // For this int-based enum the hash is its numeric value, so SUMMER passes 1 and WINTER
        // passes 4.
        ambientManager.changeAmbient(station.GetHashCode());

        // Only a scene with a final sound controller assigned takes the muting path.
        if(finalSoundController)
        {
            finalSoundController.PlayFinalSound();
            backgroundManager.MuteAllBackgrounds();
        }
        else
        {
            backgroundManager.changeAtMainBackground();
        }
    }

    public void OnCancel()
    {
        backgroundManager.changeAtMainBackground();
    }

    /// <summary>
    /// Returning and exiting are acknowledged without any sound change.
    /// </summary>
    public void OnReturn()
    {
        
    }

    public void OnExit()
    {
       
    }
}
