/*
 * Exercises the Extras scene: falling modules spawned ahead and reused from a pool, tilt placing
 * the character, zones that switch the fall state and camera view, the distance label and saved
 * record, the floating origin and the snake's attack cycle. Most tests load the scene afresh
 * through LoadExtras and then advance simulated time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests
{
    static void LoadExtras()
    {
        // Reset comes first so no state from an earlier test leaks in, and the single Frame lets
        // the freshly loaded scene's objects start before any assert.
        StandIn.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Extras");
        StandIn.Frame();
    }

    static Transform[] Children(Transform parent, string name)
    {
        // Enumerating a Transform yields only its direct children, so deeper objects with the same
        // name are not counted.
        return parent.Cast<Transform>().Where(t => t.name == name).ToArray();
    }

    [Fact]
    public void FallSpawnsAheadRecyclesBehindAndReusesThroughThePool()
    {
        LoadExtras();
        StandIn.Run(2.5f);
        var fronts = Children(RuntimeObjectHolder.instance, "Module Front(Clone)");
        // After 2.5 s the first front module has already been recycled, leaving it inactive while
        // the two ahead stay active.
        Assert.Equal(new[] { false, true, true }, fronts.Select(t => t.gameObject.activeSelf));
        StandIn.Run(5.5f);
        // Three fronts, then the snake set (its module, two graphic ones), then the front set's empty module.
        Assert.Equal(-40, Children(RuntimeObjectHolder.instance, "Module Snake(Clone)")[0].position.y);
        Assert.Equal(-70, Children(RuntimeObjectHolder.instance, "Module Front Empty(Clone)")[0].position.y);
        // The same three instances are still the only fronts, so later modules came from the pool
        // rather than from new clones.
        Assert.Equal(fronts, Children(RuntimeObjectHolder.instance, "Module Front(Clone)"));
        // The reused fronts now sit at -100, -90 and -80, below the snake set at -40 and the empty
        // module at -70.
        Assert.Equal(new[] { -100f, -90f, -80f }, fronts.Select(t => t.position.y));
        Assert.All(fronts, t => Assert.True(t.gameObject.activeSelf));
    }

    [Fact]
    public void TiltPlacesThePlayerAndAZoneSwitchesStateAndView()
    {
        LoadExtras();
        Program.Execute("tilt 0.5 0 0");
        StandIn.Run(2);
        var character = StandIn.Find("Character");
        var view = StandIn.Find("Camera Rig").GetComponent<Animator>();
        // Tilt 0.5 of the 2/3 range is 7/8 of the way from minPos -3 to maxPos 3.
        Assert.Equal(2.25, character.transform.localPosition.x, 2);
        Assert.True(view.GetCurrentAnimatorStateInfo(0).IsName("Front"));
        // A further 2.5 s of falling reaches the zone that swaps FallFrontExtra for FallSnakeExtra
        // and moves the view to Snake.
        StandIn.Run(2.5f);
        Assert.True(character.GetComponent<FallSnakeExtra>().enabled);
        Assert.False(character.GetComponent<FallFrontExtra>().enabled);
        Assert.True(view.GetCurrentAnimatorStateInfo(0).IsName("Snake"));

        var player = StandIn.Find("Player").transform;
        float y = player.position.y;
        ExtrasEventsManager.OnPlayerDied();
        StandIn.Run(0.5f);
        // While the player is dead the fall is held, so y is unchanged after half a second.
        Assert.Equal(y, player.position.y);
        ExtrasEventsManager.OnPlayerRespawned();
        StandIn.Run(0.5f);
        // After respawn, half a second drops the player more than 4 units.
        Assert.True(player.position.y < y - 4);
    }

    [Fact]
    public void DistanceLabelRisesAndTheRecordShowsNextTime()
    {
        LoadExtras();
        var label = StandIn.Find("Distance Label").GetComponent<UILabel>();
        StandIn.Run(1);
        int early = int.Parse(label.text);
        StandIn.Run(1);
        int later = int.Parse(label.text);
        // Each second adds at least 9 to the label, both from the start and between the two
        // readings.
        Assert.True(early >= 9 && later >= early + 9);
        SceneManager.LoadScene("Extras");
        StandIn.Frame();
        // Reloading the scene saves the run's distance, so the stored record is at least the last
        // label reading.
        int record = PlayerPrefs.GetInt("extrasDistanceLevel1");
        Assert.True(record >= later);
        Assert.Equal(record.ToString(), StandIn.Find("Record Text").GetComponent<Text>().text);
        // The record marker is placed at minus the record, matching the fall running down the y
        // axis.
        Assert.Equal(-record, StandIn.Find("Distance Record").transform.position.y);
    }

    [Fact]
    public void FloatingOriginShiftsWorldRuntimeObjectsAndParticles()
    {
        StandIn.Reset();
        var origin = new GameObject("Origin", typeof(BoxCollider)).AddComponent<ExtraFloatingOrigin>();
        origin.GetComponent<BoxCollider>().isTrigger = true;
        // The player is placed inside the origin trigger at y -50, which starts the shift.
        origin.transform.position = new Vector3(0, -50, 0);
        var world = new GameObject("World").transform;
        world.position = new Vector3(0, -40, 0);
        origin.moveObjects = new[] { world };
        var dust = new GameObject("Dust").AddComponent<ParticleSystem>();
        dust.transform.parent = RuntimeObjectHolder.instance;
        dust.transform.position = new Vector3(0, -45, 0);
        dust.Play();
        var player = new GameObject("Player", typeof(BoxCollider), typeof(Rigidbody)) { layer = Layers.PLAYER };
        player.GetComponent<Rigidbody>().isKinematic = true;
        player.transform.position = origin.transform.position;
        StandIn.Run(0.1f);
        var live = new ParticleSystem.Particle[10];
        dust.GetParticles(live);
        // Everything moves up by 50: the world from -40 to 10, the dust under RuntimeObjectHolder
        // from -45 to 5, and its live particle to 5 as well.
        Assert.Equal(new[] { 10f, 5, 5 }, new[] { world.position.y, dust.transform.position.y, live[0].position.y });
    }

    [Fact]
    public void SnakeModuleRunsAnAttackThenTheNextDifficulty()
    {
        LoadExtras();
        var head = SnakeHead.instance;
        var snake = head.transform.parent;
        int indicators = -1, bodies = -1, medium = -1;
        // Steps frame by frame, at most 600 frames, and records the first frame with four
        // indicators, then with three bodies, then with the head aimed at the first medium
        // position.
        for (int f = 0; f < 600 && medium < 0; f++)
        {
            StandIn.Frame();
            if (indicators < 0 && Children(snake, "Snake Indicator(Clone)").Length == 4) indicators = f;
            if (bodies < 0 && Children(snake, "Snake Body(Clone)").Length == 3) bodies = f;
            if (head.targetPosition == head.medium[0]) medium = f;
        }
        // Requiring each frame index after the previous one fixes the order indicators, bodies,
        // next difficulty, and indicators > 0 rules out the state the scene loads with.
        Assert.True(indicators > 0 && bodies > indicators && medium > bodies);
        // By the time the medium difficulty starts, the attack's body clones are gone.
        Assert.Empty(Children(snake, "Snake Body(Clone)"));
    }
}
