using System.Collections;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void UtilesGeometryAndHelpers()
    {
        StandIn.Reset();
        Vector2 none = new Vector2(float.MinValue, float.MinValue), o = Vector2.zero, near = new Vector2(0.5f, 0.5f);
        Vector2 a = new Vector2(0, 2), b = new Vector2(2, 0);
        Assert.Equal(Vector2.one, Utiles.IntersectRecta(o, new Vector2(2, 2), a, b));
        Assert.Equal(none, Utiles.IntersectRecta(o, Vector2.one, a, new Vector2(1, 3)));
        // (1,1) lies past the end of (0,0)-(0.5,0.5): only IntersectLine2's one-unit margin takes it.
        Assert.Equal(none, Utiles.IntersectLine(o, near, a, b));
        Assert.Equal(Vector2.one, Utiles.IntersectLine2(o, near, a, b));
        Assert.Equal(new Color(0.04f, 0.04f, 0.04f, 1), Utiles.MoveColorTowards(Color.black, Color.white, 0.5f, 0.02f));
        Assert.Equal(new Vector3(-10, 170, 10), Utiles.Angle180(new Vector3(350, -190, 10)));
        Assert.Equal(new[] { 3, 12, -1 }, new[] { Utiles.GetLevelNum("Level3"), Utiles.GetLevelNum("Level12"), Utiles.GetLevelNum("Menu") });

        var root = new GameObject("Root").transform;
        var leaf = new GameObject("Leaf").transform;
        leaf.parent = new GameObject("Branch") { transform = { parent = root } }.transform;
        Assert.Same(leaf, Utiles.GetTransform("Leaf", root));
        Assert.Null(Utiles.GetTransform("leaf", root));
    }

    [Fact]
    public void OutlineShowsNearFromItsSidesAndFadesFarAway()
    {
        StandIn.Reset();
        var player = new GameObject("Player", typeof(PlayerDot)).transform;
        player.GetComponent<Rigidbody>().isKinematic = true;
        var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        cam.transform.parent = new GameObject("Camera Rig").transform;
        var mat = new Material(Shader.Find("Standard"));
        var outline = new GameObject("Lever", typeof(MeshFilter), typeof(MeshRenderer)).AddComponent<Outline>();
        outline.GetComponent<MeshRenderer>().sharedMaterial = mat;
        outline.outliner = new GameObject("Lever Outline", typeof(MeshRenderer));
        outline.outliner.GetComponent<MeshRenderer>().sharedMaterial = mat;
        outline.outliner.SetActive(false);
        outline.outlineRight = false;
        void At(float x, float seconds, bool shown)
        {
            player.position = new Vector3(x, 0, 0);
            StandIn.Run(seconds);
            Assert.Equal(shown, outline.outliner.activeSelf);
        }
        At(-11, 0.1f, false);   // beyond fadeInDistance 10
        At(-9, 0.1f, true);
        At(-11.5f, 1.5f, true); // held until past fadeOutMaxDistance 12
        At(-13, 1.5f, false);   // then faded out over a second
        At(9, 0.1f, false);     // its right side is off
        At(-5, 0.1f, true);
        outline.OnActivatorEnter();
        At(-5, 1.5f, false);
    }

    [Fact]
    public void ObjectHelpersFollowTheirRules()
    {
        StandIn.Reset();
        int part = LevelController.CURRENT_PART;
        var follower = new GameObject("Follower").AddComponent<CopyPosition>();
        follower.target = new GameObject("Target").transform;
        follower.target.position = new Vector3(4, 2, 0);
        follower.constrains = Vector3.right;
        var overlaid = new GameObject("Overlaid");
        var zone = new GameObject("Zone", typeof(BoxCollider), typeof(LevelPart)).AddComponent<LayerSwitcher>();
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.objects = new[] { overlaid };
        zone.overlayLayer = 5;
        var player = new GameObject("Player", typeof(BoxCollider), typeof(Rigidbody)) { layer = Layers.PLAYER };
        player.GetComponent<Rigidbody>().isKinematic = true;
        new GameObject("Floor", typeof(BoxCollider), typeof(RigidbodySleep)).transform.position = Vector3.back * 5;
        var box = new GameObject("Box", typeof(BoxCollider)).AddComponent<Rigidbody>();
        box.transform.position = new Vector3(0, 1.5f, -5);
        box.velocity = Vector3.right * 3;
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
        Assert.Equal(new Vector3(4, 0, 0), follower.transform.position);
        Assert.True(box.IsSleeping() && box.velocity == Vector3.zero);

        var dust = new GameObject("Dust", typeof(UnscaledTimeParticle)).GetComponent<ParticleSystem>();
        var still = new GameObject("Still", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        dust.Play();
        still.Play();
        Time.timeScale = 0;
        StandIn.Run(1);
        var live = new ParticleSystem.Particle[1];
        still.GetParticles(live);
        Assert.Equal(0, live[0].position.z);
        dust.GetParticles(live);
        Assert.True(live[0].position.z > 0);   // only the unscaled one moved while paused
    }

    [Fact]
    public void DebugScreensMoveTheActivatorAndSetTheQuality()
    {
        StandIn.Reset();
        new GameObject("Quality", typeof(TestQuality));
        var activator = new GameObject("Activator", typeof(BoxCollider)).GetComponent<BoxCollider>();
        var main = new GameObject("Screen A").AddComponent<ScreenActivator>();
        main.main = true;
        main.activator = activator;
        var screen = new GameObject("Screen B").AddComponent<ScreenActivator>();
        screen.activator = activator;
        screen.transform.position = new Vector3(20, 0, 0);
        Assert.Equal(0, QualitySettings.GetQualityLevel());   // Awake starts at the lowest
        StandIn.ClickGUI("Good");
        StandIn.Frame();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        StandIn.ClickGUI("Screen B");
        StandIn.Frame();
        Assert.Equal(screen.transform.position, activator.transform.position);
        StandIn.Frame();
        Assert.Equal(Vector3.zero, activator.transform.position);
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
        new GameObject("Waiter").AddComponent<DistanceBetween>().StartCoroutine(Wait());
        Time.timeScale = 0;
        StandIn.Run(0.4f);
        Assert.False(done);
        StandIn.Run(0.2f);
        Assert.True(done);
    }
}
