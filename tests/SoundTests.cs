/*
 * Plays through Level1 situations and counts sound starts in the captured engine log, where each
 * appears as "audio play '<clip>'", alongside AudioSource state. Plays counts regex matches for
 * one clip name, Until advances frames until a condition holds, and Source finds a named object's
 * AudioSource. The movement helpers come from PlayerTests.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static PlayerTests;

/// <summary>Each test catches the engine log.</summary>
public class SoundTests : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so every log starts
    /// empty and the console is put back.
    /// </summary>
    public SoundTests() => Console.SetOut(log);

    public void Dispose() => Console.SetOut(console);

    /// <summary>
    /// The clip name goes into the pattern as it is; a count of 1 means the clip started once in
    /// the whole test.
    /// </summary>
    int Plays(string clip) => Regex.Matches(log.ToString(), "audio play '" + clip + "'").Count;

    static void Until(Func<bool> done)
    {
        // The condition is checked before each frame; if it does not hold within 900 frames, the
        // test fails.
        for (int i = 0; !done(); i++, StandIn.Frame()) Assert.True(i < 900);
    }

    static AudioSource Source(string name) => StandIn.Find(name).GetComponent<AudioSource>();

    [Fact]
    public void BinPlaysOnceAndHangingPlatformWhileStoodIn()
    {
        Level1();
        var hanging = Source("Hanging Platform");
        // Walking left reaches the bin and the hanging platform. The bin's sound plays once and
        // stays at one when the player passes again, while the platform's sound plays only while
        // the player stands there.
        Run("axis Horizontal -1", "wait 1.1", "axis Horizontal 0", "wait 2");
        Assert.Equal(1, Plays("garbage"));
        Assert.True(hanging.isPlaying);
        Run("axis Horizontal 1", "wait 1.5");
        Assert.False(hanging.isPlaying);
        Run("axis Horizontal -1", "wait 0.8");
        Assert.Equal(1, Plays("garbage"));
    }

    [Fact]
    public void BoulderLoopsWhileRollingAndStopsAfterItRests()
    {
        Level1();
        var boulder = Source("Boulder");
        var body = boulder.GetComponent<Rigidbody>();
        StandIn.Run(0.4f);
        Assert.True(boulder.isPlaying);
        // The rolling loop keeps playing 0.15 seconds after the boulder stops and has stopped 0.1
        // seconds later; it starts only once.
        Until(() => body.velocity == Vector3.zero);
        StandIn.Run(0.15f);
        Assert.True(boulder.isPlaying);
        StandIn.Run(0.1f);
        Assert.False(boulder.isPlaying);
        Assert.Equal(1, Plays("rolling"));
    }

    [Fact]
    public void BridgePlatformBreaksUnderThePlayerOnceAndClearsTheOthersUntilARespawn()
    {
        var player = Level1();
        var planks = StandIn.Find("Bridge").GetComponentsInChildren<PlatformBreakableEvtalin>();
        for (int round = 1; round <= 2; round++)
        {
            // Each round puts the player at x 22 on the first plank, which breaks and falls while
            // the others stay whole with continuousRight off; crack plays once per round.
            player.transform.position = new Vector3(22f, 0.1f, 0f);
            StandIn.Run(0.5f);
            Assert.True(planks[0].isBreak);
            Assert.True(planks[0].transform.position.y < -0.5f);
            Assert.False(planks[1].isBreak || planks[1].continuousRight || planks[2].continuousRight);
            StandIn.Run(2f);
            Assert.Equal(round, Plays("crack"));
            // Death: the bridge is back whole, with no sound.
            player.transform.position = Vector3.left * 6;
            StandIn.Run(0.05f);
            Assert.False(planks[0].isBreak);
            Assert.Equal(round, Plays("crack"));
        }
    }

    [Fact]
    public void LeverPlaysItsClipAfterTheModifier()
    {
        Level1();
        var lever = Source("Lever");
        ((IActivable)lever.GetComponent<LeverSound>()).OnActivatorEnter();
        Assert.InRange(lever.pitch, 0.9f, 1.1f);
        // The modifier sets the pitch within 0.1 of 1, but not exactly 1.
        Assert.NotEqual(1f, lever.pitch);
        Assert.Equal(1, Plays("lever"));
    }

    [Fact]
    public void StationEndSwitchesTheAmbientAndMutesWithAFinalSound()
    {
        Level1();
        var station = StandIn.Find("Station").GetComponent<ChangeStation>();
        ((INotify)station).OnEnd();
        StandIn.Frame();
        // OnEnd sets the ambient to the winter clip, plays it together with the final sound and
        // puts both backgrounds in DownVolume.
        Assert.Equal("winter", Source("Ambient").clip.name);
        Assert.True(Source("Ambient").isPlaying && Source("Final Sound").isPlaying);
        foreach (string name in new[] { "Main Background", "Stonehenge Background" })
            Assert.True(StandIn.Find(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DownVolume"));
    }

    [Fact]
    public void ClimbPlaysGrabTwoStepsALoopAndTheJump()
    {
        var player = Level1();
        var anim = player.GetComponent<Animator>();
        Run("axis Horizontal 1");
        Until(() => player.GetComponent<Climb>().enabled);
        Until(() => anim.GetCurrentAnimatorStateInfo(0).IsName("Climb"));
        // Climbing plays grab once, two steps in 0.45 seconds and two more in the next 0.5, then a
        // jump when the climb ends, with no second grab.
        Assert.Equal(1, Plays("grab"));
        StandIn.Run(0.45f);
        Assert.Equal(2, Plays("step"));
        StandIn.Run(0.5f);
        Assert.Equal(4, Plays("step"));
        Until(() => !player.GetComponent<Climb>().enabled);
        StandIn.Run(0.5f);
        Assert.Equal(1, Plays("jump"));
        Assert.Equal(1, Plays("grab"));
    }

    [Fact]
    public void WalkingX122To142PlaysBranchWoodAndFallAndTurnsTheConveyorOff()
    {
        var player = Level1();
        var conveyor = Source("Conveyor");
        // Clicking OnEnd starts the conveyor; seven seconds walking right from 122 play branch,
        // wood and fall once each and leave the conveyor inactive and silent.
        Run("click Conveyor OnEnd");
        Assert.True(conveyor.isPlaying);
        player.transform.position = new Vector3(122f, 0f, 0f);
        Run("axis Horizontal 1", "wait 7");
        foreach (string clip in new[] { "branch", "wood", "fall" }) Assert.Equal(1, Plays(clip));
        Assert.False(conveyor.gameObject.activeSelf || conveyor.isPlaying);
    }

    [Fact]
    public void ClickedSoundScriptsPlayTheirClips()
    {
        Level1();
        string[] clicks =
        {
            "BridgeSoundController PlaySound bridge", "CollapseRuinSound OnActivatorEnter ruin",
            "CollapsinPlatformSound PlaySound collapse", "CollisionSound PlaySound collision",
            "CombinedMechanismSound PlayMechanismSound combined", "DoorSound PlayOpenSound door-open",
            "DoorSound PlayHitSound door-hit", "GUISoundsController PlayTreasureFoundSound treasure",
            "GUISoundsController PlayAllTreasureFoundSound all-treasures", "GUISoundsController PlayPrizeSound prize",
            "LiftSoundController PlaySoundEnter lift", "LightingSound PlaySound lightning",
            "LoopAnimationSound OnActivatorEnter loop", "MayanCalendarSound PlayOpenDoor calendar-open",
            "MayanCalendarSound PlayCloseDoor calendar-close", "SAvePointSoundController PlayInteractClip interact",
            "SAvePointSoundController PlaySaveClip save", "SoundEvent PlayClip event",
            "Player PlayLandingClip landing", "Player PlayStartJumpClip jump-start", "Player PlayEndJumpClip jump-end",
            "Conveyor OnEnd conveyor", "Connector OnActivatorEnter connected", "Rockfall OnActivatorEnter flight",
            "Magnet PlaySound 0 1 ascending"
        };
        // Each entry is a click followed by its clip: "Magnet PlaySound 0 1 ascending" clicks
        // "Magnet PlaySound 0 1" and expects ascending once.
        foreach (string c in clicks) Run("click " + c.Substring(0, c.LastIndexOf(' ')));
        Run("wait 0.6");
        foreach (string c in clicks) Assert.Equal(1, Plays(c.Substring(c.LastIndexOf(' ') + 1)));
        // impact and cave-boulder are not in the list, yet each plays once after the clicks.
        Assert.Equal(1, Plays("impact"));
        Assert.Equal(1, Plays("cave-boulder"));
        Assert.Equal(0.8f, Source("LightingSound").volume);
        // The later magnet clicks bring ascending and descending to two each, and restarting the
        // connector plays disconnected once.
        Run("click Magnet PlaySound 1 2", "click Magnet PlaySound 2 0", "click Connector OnActivatorRestart", "wait 0.5");
        Assert.Equal(2, Plays("ascending"));
        Assert.Equal(2, Plays("descending"));
        Assert.Equal(1, Plays("disconnected"));
    }

    [Fact]
    public void PushPullMechanismSoundsItsGrabPushTimerReturnAndStop()
    {
        Level1();
        // Grabbing and pulling for 1.5 seconds plays grabbed once and out at least once; after
        // release the timer plays once, and five seconds later return and stopped play once each.
        Run("axis Horizontal 1", "wait 3.5", "axis Pull 1", "wait 1.5", "axis Pull 0", "axis Horizontal 0", "wait 1");
        Assert.Equal(1, Plays("grabbed"));
        Assert.True(Plays("out") > 0);
        Assert.Equal(1, Plays("timer"));
        Run("wait 5");
        Assert.Equal(1, Plays("return"));
        Assert.Equal(1, Plays("stopped"));
        // Back to the mechanism, pulled, then held still until the grab fades out and released: the timer clip
        // sounds during the return delay, and the grab starts with its own clip, not the source's last one.
        Run("axis Horizontal -1", "wait 1.3", "axis Pull 1", "axis Horizontal 1", "wait 0.8", "axis Horizontal 0", "wait 2",
            "axis Pull 0", "wait 0.9");
        Assert.Equal(2, Plays("timer"));
        Assert.Equal(1, Plays("return"));
        Run("wait 5");
        // The second return comes only after the further five seconds.
        Assert.Equal(2, Plays("return"));
    }

    [Fact]
    public void SoundEventsPlayOnceTheCharacterForThePlayerAndTheStalactitesForTheCrate()
    {
        // Walking right from 112 plays character once and no stalactites, which need the
        // NotifyComponent's OnEnd; walking back plays neither again.
        Level1().transform.position = new Vector3(112f, 0f, 0f);
        Run("axis Horizontal 1", "wait 12");
        Assert.Equal(1, Plays("character"));
        Assert.Equal(0, Plays("stalactites"));
        Run("click NotifyComponent OnEnd", "wait 1");
        Assert.Equal(1, Plays("stalactites"));
        Run("axis Horizontal -1", "wait 12");
        Assert.Equal(1, Plays("character"));
        Assert.Equal(1, Plays("stalactites"));
    }
}
