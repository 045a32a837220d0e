/*
 * Checks the Utiles geometry and parsing helpers and a range of level components: the outline's
 * fade, objects that follow, turn, grow and show, debug tools, layer switching, rigidbody sleep,
 * and a wait that counts real time. Level tests start from Level1 and move the player to where
 * each object acts, while the others build small scenes by hand after StandIn.Reset.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static PlayerTests;

public class HelperTests
{
    [Fact]
    public void UtilesGeometryAndHelpers()
    {
        StandIn.Reset();
        Vector2 none = new Vector2(float.MinValue, float.MinValue), o = Vector2.zero, near = new Vector2(0.5f, 0.5f);
        Vector2 a = new Vector2(0, 2), b = new Vector2(2, 0);
        // The diagonals of the square (0,0)-(2,2) cross at its centre (1,1).
        Assert.Equal(Vector2.one, Utiles.IntersectRecta(o, new Vector2(2, 2), a, b));
        // Both segments have slope 1 and never meet, so the (MinValue, MinValue) sentinel comes
        // back.
        Assert.Equal(none, Utiles.IntersectRecta(o, Vector2.one, a, new Vector2(1, 3)));
        // (1,1) lies past the end of (0,0)-(0.5,0.5): only IntersectLine2's one-unit margin takes it.
        Assert.Equal(none, Utiles.IntersectLine(o, near, a, b));
        Assert.Equal(Vector2.one, Utiles.IntersectLine2(o, near, a, b));
        Assert.Equal(new Color(0.04f, 0.04f, 0.04f, 1), Utiles.MoveColorTowards(Color.black, Color.white, 0.5f, 0.02f));
        // Each angle is wrapped into -180..180: 350 - 360 = -10 and -190 + 360 = 170, while 10
        // stays.
        Assert.Equal(new Vector3(-10, 170, 10), Utiles.Angle180(new Vector3(350, -190, 10)));
        // The number after "Level" is parsed, and a name without one, such as Menu, gives -1.
        Assert.Equal(new[] { 3, 12, -1 }, new[] { Utiles.GetLevelNum("Level3"), Utiles.GetLevelNum("Level12"), Utiles.GetLevelNum("Menu") });

        var root = new GameObject("Root").transform;
        var leaf = new GameObject("Leaf").transform;
        // The nested initializer sets parent on Branch's existing transform rather than replacing
        // it, so Leaf ends up two levels below Root.
        leaf.parent = new GameObject("Branch") { transform = { parent = root } }.transform;
        // Leaf is found two levels down, so the search goes past direct children.
        Assert.Same(leaf, Utiles.GetTransform("Leaf", root));
        // A lowercase name does not match, so the lookup is case-sensitive.
        Assert.Null(Utiles.GetTransform("leaf", root));
    }

    static T Find<T>(string name) => StandIn.Find(name).GetComponent<T>();

    [Fact]
    public void OutlineShowsNearFromItsSidesAndFadesFarAway()
    {
        var player = Level1().transform;
        var outline = Find<Outline>("Outline");
        // Places the player at x on the line y = 0, lets the given seconds pass and asserts
        // whether the outliner object is active.
        void At(float x, float seconds, bool shown)
        {
            player.position = new Vector3(x, 0, 0);
            StandIn.Run(seconds);
            Assert.Equal(shown, outline.outliner.activeSelf);
        }
        At(189, 0.1f, false);   // beyond fadeInDistance 10 of its x 200
        At(191, 0.1f, true);
        At(188.5f, 1.5f, true); // held until past fadeOutMaxDistance 12
        At(187, 1.5f, false);   // then faded out over a second
        At(209, 0.1f, false);   // its right side is off
        At(195, 0.1f, true);
        // After OnActivatorEnter the outline stays hidden at 195, where it was shown just before.
        outline.OnActivatorEnter();
        At(195, 1.5f, false);
    }

    [Fact]
    public void LevelObjectsFollowTurnGrowAndShow()
    {
        var player = Level1().transform;
        player.position = new Vector3(150, 0, 0);
        Assert.True(Find<AudioSource>("Back To Your Home").isPlaying);   // the treasure panel shows its back button
        StandIn.Run(1.5f);
        // CopyPosition keeps the player's x at a fixed height of 20.
        Assert.Equal(new Vector3(player.position.x, 20, 0), StandIn.Find("CopyPosition").transform.position);
        Transform spin = StandIn.Find("AddTorque").transform, look = StandIn.Find("LookCameraDirection").transform;
        Assert.True(spin.forward.z < 0.9f);
        // CopyRotationQuaternion holds exactly the rotation that the torque gave AddTorque.
        Assert.Equal(spin.rotation, StandIn.Find("CopyRotationQuaternion").transform.rotation);
        // LerpToSize has approached scale 2 to within 0.01 after 1.5 s.
        Assert.True((StandIn.Find("LerpToSize").transform.localScale - Vector3.one * 2).magnitude < 0.01f);
        Assert.Equal(Camera.main.transform.parent.forward, look.forward);
        Assert.Equal(2, StandIn.Find("SetStencil").GetComponent<Renderer>().sharedMaterial.GetFloat("_Stencil"));
        // ReplaceObject has spawned a Rock clone at its own position.
        Assert.Equal(StandIn.Find("ReplaceObject").transform.position, StandIn.Find("Rock(Clone)").transform.position);
        var distance = Find<DistanceBetween>("DistanceBetween");
        // MeasureDistance is called by message, and the stored distance must equal the plain
        // distance to the player.
        distance.gameObject.SendMessage("MeasureDistance");
        Assert.Equal(Vector3.Distance(distance.transform.position, player.position), distance.distance);

        var flash = Find<FlashController>("FlashController");
        flash.OnEnd();
        StandIn.Frame();
        // One frame after OnEnd the flash animator is in Start, playing at half speed.
        Assert.True(flash.anim.GetCurrentAnimatorStateInfo(0).IsName("Start") && flash.anim.speed == 0.5f);
        StandIn.Find("ManualOcclusion").SendMessage("OnBecameInvisible");
        Assert.False(StandIn.Find("ManualOcclusion").activeSelf);

        var particles = Find<ParticlePlayer>("ParticlePlayer");
        particles.Play();
        StandIn.Run(1);
        var live = new ParticleSystem.Particle[1];
        // The first system's particle has been pulled to within 0.5 of the attractor.
        particles.particles[0].GetParticles(live);
        Assert.True((live[0].position - StandIn.Find("ParticleAtractor").transform.position).magnitude < 0.5f);
        particles.particles[1].GetParticles(live);
        Vector3 before = live[0].position;
        // With timeScale 0 the scaled frame delta is dt * 0, so only a system that uses unscaled
        // time can still move.
        Time.timeScale = 0;
        StandIn.Run(1);
        particles.particles[1].GetParticles(live);
        Assert.True(live[0].position.z > before.z);   // the unscaled one moves on while paused
    }

    [Fact]
    public void DebugToolsSendTheActivatorIntoTheGustSetTheQualityAndPrintTheTilt()
    {
        // Reset sends no OnDestroy: the debug screens of earlier tests' levels would still be listed.
        ((IList)typeof(ScreenActivator).GetField("instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Level1();
        Program.Execute("load Level1");   // the first load's screen, destroyed, takes no button
        var gust = Find<AudioSource>("GustController");
        var activator = StandIn.Find("Debug Activator").transform;
        Assert.Equal(0, QualitySettings.GetQualityLevel());   // Awake starts at the lowest
        Program.Execute("gui Good");
        // "Good" selects quality level 3.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Program.Execute("gui ScreenActivator");
        // The activator jumps to the gust at once, and 0.1 s later the gust is playing and the
        // activator sits at (183, 20, 0).
        Assert.Equal(gust.transform.position, activator.position);
        StandIn.Run(0.1f);
        Assert.True(gust.isPlaying);
        Assert.Equal(new Vector3(183, 20, 0), activator.position);

        TextWriter console = Console.Out, log = new StringWriter();
        // Console output is captured so the tilt printout can be checked, and restored before the
        // assert so a failure still prints to the real console.
        Console.SetOut(log);
        Program.Execute("click \"Accel Switch\" OnActivatorEnter");
        Program.Execute("tilt 0.5 0 -1");
        Console.SetOut(console);
        Assert.Contains("0.5; 0; -1", log.ToString());   // Accel, switched on, prints the tilt
    }

    [Fact]
    public void ObjectHelpersFollowTheirRules()
    {
        StandIn.Reset();
        int part = LevelController.CURRENT_PART;
        var overlaid = new GameObject("Overlaid");
        // The zone is a trigger holding both a LevelPart and a LayerSwitcher, so entering it
        // switches layers and counts a part.
        var zone = new GameObject("Zone", typeof(BoxCollider), typeof(LevelPart)).AddComponent<LayerSwitcher>();
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.objects = new[] { overlaid };
        zone.overlayLayer = 5;
        // A kinematic rigidbody on the PLAYER layer lets the player set off the trigger without
        // being pushed by physics.
        var player = new GameObject("Player", typeof(BoxCollider), typeof(Rigidbody)) { layer = Layers.PLAYER };
        player.GetComponent<Rigidbody>().isKinematic = true;
        new GameObject("Floor", typeof(BoxCollider), typeof(RigidbodySleep)).transform.position = Vector3.back * 5;
        var box = new GameObject("Box", typeof(BoxCollider)).AddComponent<Rigidbody>();
        // The box starts 1.5 above the sleeping floor at z -5, sliding right at 3.
        box.transform.position = new Vector3(0, 1.5f, -5);
        box.velocity = Vector3.right * 3;
        // Entering twice and leaving twice shows that the overlay layer 5 is applied on each entry
        // and layer 0 restored on each exit.
        for (int i = 0; i < 2; i++)
        {
            player.transform.position = Vector3.zero;
            StandIn.Run(0.1f);
            Assert.Equal(5, overlaid.layer);
            player.transform.position = Vector3.left * 5;
            StandIn.Run(0.1f);
            Assert.Equal(0, overlaid.layer);
        }
        Assert.Equal(part + 1, LevelController.CURRENT_PART);   // counted once
        // After the runs the box has come to rest on the floor with no velocity left.
        Assert.True(box.IsSleeping() && box.velocity == Vector3.zero);

    }

    [Fact]
    public void WaitForFixedSecondsRunsInRealTimeWhilePaused()
    {
        StandIn.Reset();
        bool done = false;
        IEnumerator Wait()
        {
            yield return new WaitForFixedSeconds(0.5f);
            done = true;
        }
        // DistanceBetween serves only as a MonoBehaviour to run the coroutine on.
        new GameObject("Waiter").AddComponent<DistanceBetween>().StartCoroutine(Wait());
        // With timeScale 0 no game time passes, so only real time can finish the wait: 0.4 s is
        // short of 0.5 and 0.6 s is past it.
        Time.timeScale = 0;
        StandIn.Run(0.4f);
        Assert.False(done);
        StandIn.Run(0.2f);
        Assert.True(done);
    }
}
