/*
 * Checks the flipping and floating tile puzzles in Level1. Level1<T> stores the player's transform
 * in body, makes it kinematic so positions set on it hold, activates the puzzles and waits a
 * second. StepOn then moves that body above a tile, into its area and onto its ground, which the
 * puzzle systems read as a step.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    /// <summary>
    /// Set by Level1&lt;T&gt; and read by StepOn, so a test must call Level1&lt;T&gt; first.
    /// </summary>
    static Transform body;

    /// <summary>Level1 with its puzzles activated by "Puzzle Activator" and given a second to rise.</summary>
    static T Level1<T>(string name) where T : Component
    {
        body = PlayerTests.Level1().transform;
        body.GetComponent<Rigidbody>().isKinematic = true;
        StandIn.Find("Puzzle Activator").GetComponent<NotifyIActivable>().OnEnd();
        StandIn.Run(1f);
        return StandIn.Find(name).GetComponent<T>();
    }

    /// <summary>Away, into the area, onto the ground of the tile.</summary>
    static void StepOn(string puzzle, int i)
    {
        Vector3 tile = StandIn.Find(puzzle + " Tile " + i + " Ground").transform.position;
        // Starting 10 above the tile leaves the area of any earlier tile, so its area and then its
        // ground are entered afresh, in that order.
        foreach (float y in new[] { 10f, 1.5f, 0f })
        {
            body.position = tile + Vector3.up * y;
            StandIn.Run(0.05f);
        }
    }

    [Fact]
    public void FlippingRowTogglesNeighboursAndOpensTheDoor()
    {
        var grid = Level1<FlippingSystem>("FlippingSystem");
        Animator door = StandIn.Find("Flipping Door").GetComponent<Animator>();
        StepOn("Flipping", 0);
        // A step flips its tile and the neighbours: tile 0 gives {true, true, false}, tile 1 then
        // gives {false, false, true} and tile 2 gives {false, true, false}.
        Assert.Equal(new[] { true, true, false }, grid.steps);
        StepOn("Flipping", 1);
        StepOn("Flipping", 2);
        Assert.Equal(new[] { false, true, false }, grid.steps);
        // A tile that is on shows mat, and one that is off does not.
        Assert.Same(grid.mat, grid.rends[1].sharedMaterial);
        Assert.NotSame(grid.mat, grid.rends[0].sharedMaterial);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("Close"));
        StepOn("Flipping", 0);
        StepOn("Flipping", 2);
        // Steps on 0 and then 2 turn every tile on, which opens the door.
        Assert.Equal(new[] { true, true, true }, grid.steps);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("Open"));
    }

    [Fact]
    public void FlippingStepCountsInTheLastAreaEnteredWhenAnOlderOneIsLeft()
    {
        var grid = Level1<FlippingSystem>("FlippingSystem");
        grid.OnAreaDetected(grid.triggersArea[0], true);
        grid.OnAreaDetected(grid.triggersArea[1], true);
        // Leaving area 0 after area 1 was entered keeps area 1 current, so the ground step on tile
        // 1 flips all three from off to on.
        grid.OnAreaDetected(grid.triggersArea[0], false);
        grid.StartCoroutine(grid.OnGroundDetected(grid.triggersGround[1]));
        StandIn.Frame();
        Assert.Equal(new[] { true, true, true }, grid.steps);
    }

    [Fact]
    public void FloatingLightsTilesInTurnAndSinksTheChain()
    {
        var first = Level1<FloatingSystem>("FloatingSystem");
        var next = first.nextSystem;
        Assert.True(first.transform.position.y > -0.05f);
        var sound = first.source.GetComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
        {
            Assert.False(next.enabled);
            StepOn("Floating", i);
            // Each step plays that tile's clip; the next system turns on only after the third
            // step, with its on clip.
            Assert.Same(first.clips[i], sound.clip);
        }
        Assert.True(next.enabled);
        Assert.Same(next.on, next.source.GetComponent<AudioSource>().clip);
        // Stepping on a lit tile again plays off, and one second later both systems have stopped
        // and sunk.
        StepOn("Floating", 1);
        Assert.Same(first.off, sound.clip);
        StandIn.Run(1f);
        Assert.False(first.enabled || next.enabled);
        Assert.True(first.transform.position.y < -2.95f && next.transform.position.y < -2.7f);
    }
}
