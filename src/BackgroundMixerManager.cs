using UnityEngine;

/// <summary>
/// Switches between the main and the Stonehenge background: one plays, the other is muted.
/// </summary>
public class BackgroundMixerManager : MonoBehaviour
{
    public MainBackgroundManager main;
    public MainBackgroundManager stonehenge;

    public void changeAtStonehengeBackground()
    {
        main.MuteSound();
        stonehenge.PlaySound();
    }

    public void changeAtMainBackground()
    {
        stonehenge.MuteSound();
        main.PlaySound();
    }

    public void MuteAllBackgrounds()
    {
        main.MuteSound();
        stonehenge.MuteSound();
    }
}
