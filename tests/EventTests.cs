/*
 * Checks that level-one event objects act on their targets: delayed activators and restarts, the
 * respawn list run on death, zones switching as the player walks through, and notifies triggered
 * by clicks. Each test starts from Level1 and drives the scene with Run's command strings and
 * StandIn.Run's simulated seconds. It then asserts on named objects found in the scene.
 */
using System;
using UnityEngine;
using Xunit;
using static PlayerTests;

public class EventTests
{
    /// <summary>
    /// ReInit runs whatever act holds, so a test can inspect the scene at the moment respawn
    /// reaches this priority.
    /// </summary>
    class Spy : MonoBehaviour, IRespawn
    {
        public Action act;
        public void ReInit() => act();
    }

    static GameObject Find(string name) => StandIn.Find(name);

    /// <summary>Into the death zone: the player is back at its start.</summary>
    static void Die(GameObject p)
    {
        p.transform.position = Vector3.left * 6;
        // A twentieth of a second of simulated time is enough for the respawn to put the player
        // back.
        StandIn.Run(0.05f);
        // The precision argument 1 compares after rounding to one decimal place, so small drift
        // from the start still passes.
        Assert.Equal(0f, p.transform.position.x, 1);
    }

    [Fact]
    public void ActivatorsReachTheirTargetsAfterTheirDelays()
    {
        Level1();
        var wheel = Find("NotifyAnimatorSpeed").GetComponent<Animator>();
        // The lamp is still off at 0.4 s and on by 0.6 s, which brackets the activator's delay.
        Run("click NotifyIActivable OnEnd", "wait 0.4");
        Assert.False(Find("Lamp").activeSelf);
        Run("wait 0.2");
        Assert.True(Find("Lamp").activeSelf);
        Assert.Equal(1f, wheel.speed);
        // A further second leaves the wheel at 0.1, and the restart click brings it straight back
        // to 1.
        Run("wait 1");
        Assert.Equal(0.1f, wheel.speed);
        Run("click NotifyIActivableRestart OnEnd");
        Assert.Equal(1f, wheel.speed);
        // A return cancels the pending activation, and the next end activates again.
        Run("click NotifyIActivable OnEnd", "click NotifyIActivable OnReturn", "click NotifyIActivable OnEnd", "wait 1.6");
        Assert.Equal(0.1f, wheel.speed);
        // The return enters again and cancels a pending restart, and the next end restarts after its delay.
        Find("NotifyIActivableRestart").GetComponent<NotifyIActivableRestart>().delay = 0.5f;
        Run("click NotifyIActivableRestart OnEnd", "click NotifyIActivableRestart OnReturn", "wait 0.1");
        Assert.Equal(0.1f, wheel.speed);
        // 0.6 s is past the 0.5 s delay set above, so the restart has fired.
        Run("click NotifyIActivableRestart OnEnd", "wait 0.6");
        Assert.Equal(1f, wheel.speed);
    }

    [Fact]
    public void DeathPutsBackByPriorityUntilTakenOffTheList()
    {
        var p = Level1();
        GameObject gate = Find("Gate"), platform = Find("Moving Platform"), boy = Find("Boy");
        // At priority 5 the gate is back, the platform (priority 10) not yet.
        bool seen = false;
        var spy = new GameObject("Spy").AddComponent<Spy>();
        spy.act = () => seen = !gate.activeSelf && platform.activeSelf;
        // Priority 5 sits below the platform's 10, which is why the spy sees the gate already
        // reset and the platform still active.
        Respawn.AddToRespawnList(spy, 5);
        Assert.False(platform.activeSelf);
        Run("click GameObjectNotify OnEnd", "click NotifyPlatform OnEnd", "click LayerSwitchNotify OnEnd");
        Assert.True(gate.activeSelf && platform.activeSelf);
        Assert.Equal(Layers.IgnorePlayer, boy.layer);
        Assert.Equal(Layers.IgnorePlayer, Find("Ledge").layer);
        Die(p);
        Assert.True(seen);
        Assert.False(gate.activeSelf || platform.activeSelf);
        // Death also returns the boy from IgnorePlayer to layer 0.
        Assert.Equal(0, boy.layer);

        // After NotifyIRespawn fires, a second death leaves the re-activated gate on, which shows
        // that it has been taken off the respawn list.
        Run("click NotifyIRespawn OnEnd", "click GameObjectNotify OnEnd");
        Die(p);
        Assert.True(gate.activeSelf);
    }

    [Fact]
    public void ZonesSwitchAsThePlayerWalksThrough()
    {
        var p = Level1();
        // The part counter is read before walking, so the final assert measures only the two zones
        // crossed here.
        int part = LevelController.CURRENT_PART;
        p.transform.position = Vector3.right * 93;
        // Holding Horizontal at 1 from x 93 carries the player into LevelPart 2 within a second
        // and past it after three more.
        Run("axis Horizontal 1", "wait 1");
        Assert.False(Find("LevelPart 1").activeSelf);
        Assert.True(Find("LevelPart 2").activeSelf);
        Run("wait 3");
        Assert.False(Find("LevelPart 2").activeSelf);
        Assert.Equal(part + 2, LevelController.CURRENT_PART);
    }

    [Fact]
    public void ClickedNotifiesChangeTheirTargets()
    {
        var p = Level1();
        var cam = Find("Main Camera");
        Run("click NotifyRagdoll OnEnd", "click NotifyCameraNearPlane OnEnd", "click NotifyComponent OnEnd",
            "click NotifyCameraShake OnEnd", "click NotifyIAutoPlayerController OnEnd", "wait 0.5");
        Assert.False(Find("Ragdoll").activeSelf);
        Assert.True(Find("Animated Model").activeSelf);
        Assert.Equal(0.05f, cam.GetComponent<Camera>().nearClipPlane);
        // The shake has moved the camera off its rest position of (0, 2, -10).
        Assert.NotEqual(new Vector3(0f, 2f, -10f), cam.transform.position);
        Assert.True(Find("Crate").transform.position.y < 3f);
        Run("click \"NotifyIAutoPlayerController Stop\" OnEnd", "wait 1");
        float x = p.transform.position.x;
        Run("wait 1");
        // After Stop and one settling second, x changes by less than the two-decimal precision
        // over the next second, so the auto controller no longer moves the player.
        Assert.Equal(x, p.transform.position.x, 2);
        // By now the shake has ended and the camera is back at rest.
        Assert.Equal(new Vector3(0f, 2f, -10f), cam.transform.position);
    }
}
