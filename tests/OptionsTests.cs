using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OptionsTests
{
    static Transform Level1()
    {
        Scenes.Register();
        SceneManager.LoadScene("Level1");
        StandIn.Frame();
        return StandIn.Find("Player").transform;
    }

    [Fact]
    public void TouchControlOptionIsSavedAndSwitchesThePlayersInput()
    {
        StandIn.Reset();
        PlayerController.autoForward = false;
        Transform player = Level1();
        Program.Execute("click Options SetJoystickOrKeyboard False");
        Program.Execute("axis Horizontal 1");
        Program.Execute("wait 0.5");
        Assert.Equal(0f, player.position.x);
        Program.Execute("touch 0 100 300 Began");
        Program.Execute("wait 0.5");
        Assert.True(player.position.x < -1f);
        Program.Execute("touch 0 100 300 Ended");
        StandIn.Quit();

        player = Level1();
        Program.Execute("wait 0.5");
        Assert.Equal(0f, player.position.x);
        Program.Execute("click Options SetJoystickOrKeyboard True");
        Program.Execute("wait 0.5");
        Assert.True(player.position.x > 1f);
    }
}
