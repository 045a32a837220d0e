/*
 * Drives the player in Level1 with axis, touch and click commands and checks its position and
 * which state component is enabled. Level1 resets, saves the input choice (1 for keyboard, 0 for
 * touch), turns autoForward off and loads the level, returning the Player. Run hands each command
 * to Program.Execute in order. The option, puzzle and sound tests share both helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    internal static GameObject Level1(int keyboard = 1)
    {
        StandIn.Reset();
        PlayerPrefs.SetInt("JoystickOrKeyboard", keyboard);
        // Cleared before loading so the player moves only as the commands tell it; the auto
        // controller test checks that it is false again after Quit.
        PlayerController.autoForward = false;
        Scenes.Register();
        SceneManager.LoadScene("Level1");
        StandIn.Frame();
        return StandIn.Find("Player");
    }

    internal static void Run(params string[] commands)
    {
        foreach (string c in commands) Program.Execute(c);
    }

    [Fact]
    public void KeyboardWalksBothWaysAndAHeldJumpJumpsOnce()
    {
        Transform player = Level1().transform;
        Run("axis Horizontal 1", "wait 1");
        // One second walking right puts x between 2.5 and 3.5; half a second walking left brings
        // it to between 1 and 2.2.
        Assert.InRange(player.position.x, 2.5f, 3.5f);
        Run("axis Horizontal -1", "wait 0.5");
        Assert.InRange(player.position.x, 1f, 2.2f);
        Run("axis Horizontal 0", "axis Jump 1", "wait 0.3");
        // The jump stays held: the player rises above 1 and is back on the ground after 1.5
        // seconds, so holding does not jump again.
        Assert.True(player.position.y > 1f);
        Run("wait 1.5");
        Assert.Equal(0f, player.position.y, 3);
        StandIn.Quit();
    }

    [Fact]
    public void SlideZoneSwitchesTheModeAndLeavingSwitchesBack()
    {
        GameObject player = Level1();
        Run("axis Horizontal 1", "wait 2");
        // Two seconds right reach the slide zone, where Slide replaces PlayerDot; a second later
        // the player has slid past 7.3 and is back in PlayerDot.
        Assert.True(player.GetComponent<Slide>().enabled);
        Assert.False(player.GetComponent<PlayerDot>().enabled);
        Run("axis Horizontal 0", "wait 1");
        Assert.True(player.transform.position.x > 7.3f);
        Assert.False(player.GetComponent<Slide>().enabled);
        Assert.True(player.GetComponent<PlayerDot>().enabled);
        StandIn.Quit();
    }

    [Fact]
    public void PushPullNeedsTheGrabAndMovesTheMechanism()
    {
        GameObject player = Level1();
        Transform mechanism = StandIn.Find("PushPull").transform;
        Run("axis Horizontal 1", "wait 3.5");
        Assert.True(player.GetComponent<PlayerDot>().enabled);
        // PushPull is enabled only while Pull is held in the zone; it grabs the mechanism and
        // moves it past 12, and releasing hands back to PlayerDot.
        Run("axis Pull 1", "wait 0.5");
        Assert.True(player.GetComponent<PushPull>().enabled);
        Assert.True(mechanism.GetComponent<Mechanism>().isGrabbed);
        Assert.True(mechanism.position.x > 12f);
        Run("axis Pull 0", "wait 0.1");
        Assert.True(player.GetComponent<PlayerDot>().enabled);
        StandIn.Quit();
    }

    [Fact]
    public void PullingAwayAtTheFootOfAClimbWalksOffIt()
    {
        GameObject player = Level1();
        Run("axis Horizontal 1", "wait 5.7");
        Assert.True(player.GetComponent<Climb>().enabled);
        Assert.True(player.transform.position.y > 0.5f);
        // Walking left at the foot of the climb leaves Climb for PlayerDot, with gravity on again.
        Run("axis Horizontal -1", "wait 1.5");
        Assert.True(player.transform.position.x < 15f);
        Assert.True(player.GetComponent<PlayerDot>().enabled);
        Assert.True(player.GetComponent<Rigidbody>().useGravity);
        StandIn.Quit();
    }

    [Fact]
    public void OverlappingZonesKeepTheCurrentModeAndHandOverToTheNextKind()
    {
        Transform player = Level1().transform;
        void Pass(string message, string zone)
        {
            // Trigger messages go straight to the player, each followed by 0.05 seconds, so zones
            // overlap in any order without moving it.
            player.gameObject.SendMessage(message, StandIn.Find(zone).GetComponent<Collider>());
            StandIn.Run(0.05f);
        }
        Pass("OnTriggerEnter", "Climb");
        Pass("OnTriggerEnter", "PushPull");
        Pass("OnTriggerExit", "PushPull");
        // Entering and leaving PushPull while in Climb keeps Climb, and Slide takes over only once
        // Climb is left.
        Assert.True(In<Climb>(player));
        Pass("OnTriggerEnter", "Slide");
        Pass("OnTriggerExit", "Climb");
        Assert.True(In<Slide>(player));
        Pass("OnTriggerEnter", "Touch");
        Pass("OnTriggerExit", "Touch");
        Assert.True(In<Slide>(player));
        Pass("OnTriggerEnter", "PushPull");
        Pass("OnTriggerExit", "Slide");
        // Touch in and out leaves Slide unchanged; when Slide is left inside PushPull, the player
        // is in PlayerDot with the grab shown.
        Assert.True(In<PlayerDot>(player) && StandIn.Find("Grab").activeSelf);
        StandIn.Quit();
    }

    [Fact]
    public void TouchOptionWalksOnTheLeftAndJumpsAtTheFarRight()
    {
        // Touch mode ignores the held axis: a touch at x 100 walks left to between -1.7 and -1,
        // and one at x 1850 jumps.
        Transform player = Level1(0).transform;
        Run("axis Horizontal 1", "touch 0 100 300 Began", "wait 0.5");
        Assert.InRange(player.position.x, -1.7f, -1f);
        Run("touch 0 100 300 Ended", "touch 1 1850 200 Began", "wait 0.3");
        Assert.True(player.position.y > 1f);
        StandIn.Quit();
    }

    [Fact]
    public void AutoControllerWalksInTheNotifiedDirection()
    {
        Transform player = Level1().transform;
        NotifyIAutoPlayerController notify = null;
        StandIn.Build(() => notify = new GameObject("Auto").AddComponent<NotifyIAutoPlayerController>());
        // After OnEnd, direction -1 makes the player walk left even though the axis points right.
        notify.direction = -1f;
        Run("wait 0.1");
        notify.OnEnd();
        Run("axis Horizontal 1", "wait 0.5");
        Assert.InRange(player.position.x, -1.7f, -1f);
        StandIn.Quit();
        Assert.False(PlayerController.autoForward);
    }

    /// <summary>Level1 with the player put at x, y.</summary>
    static Transform At(float x, float y)
    {
        Transform player = Level1().transform;
        player.position = new Vector3(x, y, 0f);
        return player;
    }

    /// <summary>
    /// True when the player's T component is enabled, which is how the current state shows.
    /// </summary>
    static bool In<T>(Transform player) where T : Behaviour => player.GetComponent<T>().enabled;

    [Fact]
    public void DroppingIntoTheFallZoneBarsJumpsAndTheKiteZoneGlidesDownSlowly()
    {
        Transform player = At(37f, 1f);
        // From x 37 at height 1, walking drops the player into the fall zone, where a jump keeps y
        // at 0. After leaving, a jump held for 1.5 seconds glides above 0.3 in KiteState and then
        // ends in PlayerDot.
        Run("axis Horizontal 1", "wait 0.95");
        Assert.True(In<Fall>(player));
        Run("axis Jump 1", "wait 0.3");
        Assert.Equal(0f, player.position.y, 3);
        Run("axis Jump 0", "wait 0.6");
        Assert.True(In<PlayerDot>(player));
        Run("axis Jump 1", "wait 1.5");
        Assert.True(In<KiteState>(player));
        Assert.True(player.position.y > 0.3f);
        Run("wait 1.5");
        Assert.True(In<PlayerDot>(player));
        StandIn.Quit();
    }

    [Fact]
    public void FindZoneStopsThePlayerLookingAtTheLookAtTargetUntilItDropsOut()
    {
        // Jumping from 53.3 enters the find zone: the player stops, faces along z and looks at
        // LookAtPosition, then walks on and drops the target.
        Transform player = At(53.3f, 0f);
        Run("axis Horizontal 1", "axis Jump 1", "wait 0.6");
        Assert.True(In<Find>(player));
        Assert.Same(StandIn.Find("LookAtPosition").transform, PlayerDot.instance.lookTarget);
        float x = player.position.x;
        Run("wait 0.3");
        Assert.Equal(x, player.position.x, 3);
        Assert.True(player.forward.z > 0.5f);
        Run("wait 1");
        Assert.True(In<PlayerDot>(player) && player.position.x > x + 1f);
        Run("wait 2");
        Assert.Null(PlayerDot.instance.lookTarget);
        StandIn.Quit();
    }

    [Fact]
    public void TouchZoneShowsTheGrabAndTheTouchHoldsThePlayer()
    {
        Transform player = At(61.5f, 0f);
        GameObject grab = StandIn.Find("Grab");
        Run("axis Horizontal 1", "wait 0.5");
        Assert.True(grab.activeSelf);
        // The clicks call the player's touch enter and exit handlers; while touched the player
        // stays in TouchState, then it walks more than 2 past where it stopped and the grab hides.
        Run("click Player OnTouchEnter", "wait 0.5");
        Assert.True(In<TouchState>(player));
        float x = player.position.x;
        Run("click Player OnTouchExit", "wait 1");
        Assert.True(In<PlayerDot>(player) && player.position.x > x + 2f);
        Assert.False(grab.activeSelf);
        StandIn.Quit();
    }
}
