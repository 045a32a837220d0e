/*
 * Checks two Level1 options through the Level1 and Run helpers from PlayerTests. The touch control
 * choice decides whether the axis or a touch moves the player and is kept across a reload. The
 * highlight choice turns the Outliner off and on and is saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PlayerTests;

public class OptionsTests
{
    [Fact]
    public void TouchControlOptionIsSavedAndSwitchesThePlayersInput()
    {
        Transform player = Level1().transform;
        Run("click Options SetJoystickOrKeyboard False", "axis Horizontal 1", "wait 0.5");
        Assert.Equal(0f, player.position.x);
        Run("touch 0 100 300 Began", "wait 0.5");
        Assert.True(player.position.x < -1f);
        Run("touch 0 100 300 Ended");
        // The second load has no reset, so the saved touch choice carries over; x stays at 0 until
        // the option is set back, and then it passes 1.
        StandIn.Quit();

        SceneManager.LoadScene("Level1");
        Run("wait 0.5");
        player = StandIn.Find("Player").transform;
        Assert.Equal(0f, player.position.x);
        Run("click Options SetJoystickOrKeyboard True", "wait 0.5");
        Assert.True(player.position.x > 1f);
    }

    [Fact]
    public void HighlightOptionSwitchesTheOutlineOffAndOn()
    {
        Level1().transform.position = new Vector3(195f, 0f, 0f);
        Run("wait 0.5");
        GameObject outliner = StandIn.Find("Outliner");
        Assert.True(outliner.activeSelf);
        Run("click Options SetHighlightObjects False", "wait 1.5");
        Assert.False(outliner.activeSelf);
        // GetInt defaults to 1 here, so 0 proves the option was stored.
        Assert.Equal(0, PlayerPrefs.GetInt("HighlightObjects", 1));
        Run("click Options SetHighlightObjects True", "wait 0.5");
        Assert.True(outliner.activeSelf);
    }
}
