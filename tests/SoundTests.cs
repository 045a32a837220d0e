using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public partial class SoundTests : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    /// <summary>Level1 of the start, its engine log caught.</summary>
    GameObject Level1()
    {
        StandIn.Reset();
        PlayerController.autoForward = false;
        Scenes.Register();
        Console.SetOut(log);
        SceneManager.LoadScene("Level1");
        StandIn.Frame();
        return StandIn.Find("Player");
    }

    public void Dispose() => Console.SetOut(console);

    int Plays(string clip) => Regex.Matches(log.ToString(), "audio play '" + clip + "'").Count;

    static void Run(params string[] commands)
    {
        foreach (string c in commands) Program.Execute(c);
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; !done(); i++, StandIn.Frame()) Assert.True(i < 900);
    }

    static AudioSource Source(string name) => StandIn.Find(name).GetComponent<AudioSource>();

    [Fact]
    public void BinPlaysOnceAndHangingPlatformWhileStoodIn()
    {
        Level1();
        var hanging = Source("Hanging Platform");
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
        Until(() => body.velocity == Vector3.zero);
        StandIn.Run(0.15f);
        Assert.True(boulder.isPlaying);
        StandIn.Run(0.1f);
        Assert.False(boulder.isPlaying);
        Assert.Equal(1, Plays("rolling"));
    }

    [Fact]
    public void BridgePlatformBreaksUnderThePlayerOnceAndClearsTheOthers()
    {
        var player = Level1();
        var planks = StandIn.Find("Bridge").GetComponentsInChildren<PlatformBreakableEvtalin>();
        player.transform.position = new Vector3(22f, 0.1f, 0f);
        StandIn.Run(0.5f);
        Assert.True(planks[0].isBreak);
        Assert.True(planks[0].transform.position.y < -0.5f);
        Assert.False(planks[1].isBreak || planks[1].continuousRight || planks[2].continuousRight);
        StandIn.Run(2f);
        Assert.Equal(1, Plays("crack"));
    }

    [Fact]
    public void LeverPlaysItsClipAfterTheModifier()
    {
        Level1();
        var lever = Source("Lever");
        ((IActivable)lever.GetComponent<LeverSound>()).OnActivatorEnter();
        Assert.InRange(lever.pitch, 0.9f, 1.1f);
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
}
