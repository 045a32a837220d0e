using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    static Transform body;

    /// <summary>Tiles 2 apart in rows of three; each trigger 1.8 wide, h high around y.</summary>
    static IdentifyTrigger[] Tiles(int n, float y, float h)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            var box = new GameObject("Tile" + i, typeof(BoxCollider)).GetComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(1.8f, h, 1.8f);
            box.transform.position = new Vector3(i % 3 * 2, y, i / 3 * 2);
            return box.gameObject.AddComponent<IdentifyTrigger>();
        }).ToArray();
    }

    static Renderer[] Rends(int n)
    {
        return Enumerable.Range(0, n).Select(i => new GameObject("Rend" + i).AddComponent<MeshRenderer>()).ToArray<Renderer>();
    }

    static void Body()
    {
        var go = new GameObject("Player", typeof(BoxCollider));
        go.layer = Layers.PLAYER;
        go.AddComponent<Rigidbody>().isKinematic = true;
        go.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
        body = go.transform;
        body.position = Vector3.up * 10;
    }

    /// <summary>Away from every tile, into tile i's area (above its ground), then onto its ground.</summary>
    static void StepOn(int i)
    {
        foreach (float y in new[] { 10f, 1.5f, 0f })
        {
            body.position = new Vector3(i % 3 * 2, y, i / 3 * 2);
            StandIn.Run(0.05f);
        }
    }

    static void Near(Vector3 at, Transform t)
    {
        Assert.True((t.position - at).magnitude < 0.05f, t.name + " at " + t.position);
    }

    static bool[] Lit(int n, params int[] on)
    {
        return Enumerable.Range(0, n).Select(on.Contains).ToArray();
    }

    static FlippingSystem Flipping(int n)
    {
        var f = new GameObject("Flipping").AddComponent<FlippingSystem>();
        f.triggersArea = Tiles(n, 1f, 2.4f);
        f.triggersGround = Tiles(n, 0f, 0.2f);
        f.rends = Rends(System.Math.Max(n, 1));
        f.up = f.transform;
        f.width = 3;
        f.mat = new Material((Shader)null);
        return f;
    }

    [Fact]
    public void FlippingGridTogglesNeighboursAndOpensTheDoor()
    {
        StandIn.Reset();
        FlippingSystem grid = null, next = null;
        Animator door = null;
        StandIn.Build(() =>
        {
            Body();
            grid = Flipping(9);
            grid.nextSystem = next = Flipping(0);
            var c = new RuntimeAnimatorController();
            c.AddState("Close", 1f);
            c.AddState("Open", 1f);
            door = new GameObject("Door").AddComponent<Animator>();
            door.runtimeAnimatorController = c;
            grid.door = door.gameObject.AddComponent<AnimableObject>();
        });
        StandIn.Frame();
        grid.OnActivatorEnter();
        StepOn(4);
        Assert.Equal(Lit(9, 1, 3, 4, 5, 7), grid.steps);
        Assert.Same(grid.mat, grid.rends[5].sharedMaterial);
        StepOn(4);
        StepOn(0);
        Assert.Equal(Lit(9, 0, 1, 3), grid.steps);
        Assert.False(next.enabled);
        foreach (int i in new[] { 2, 4, 6, 8 }) StepOn(i);
        Assert.Equal(Lit(9, 0, 1, 2, 3, 4, 5, 6, 7, 8), grid.steps);
        Assert.True(next.enabled);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("Open"));
    }

    static FloatingSystem Floating(int n, AudioClip[] clips)
    {
        var f = new GameObject("Floating").AddComponent<FloatingSystem>();
        f.triggersArea = Tiles(n, 1f, 2.4f);
        f.triggersGround = Tiles(n, 0f, 0.2f);
        f.rends = Rends(System.Math.Max(n, 1));
        f.up = new GameObject("Up").transform;
        f.down = new GameObject("Down").transform;
        f.down.position = Vector3.down * 3;
        f.speed = 20f;
        f.mat = new Material[0];
        f.anims = new Animator[0];
        f.clips = clips;
        f.on = clips[0];
        f.off = AudioClip.Create("off", 100, 1, 100, false);
        f.source = new GameObject("Source").AddComponent<RandomSoundTimer>();
        f.source.GetComponent<AudioSource>().playOnAwake = false;
        return f;
    }

    [Fact]
    public void FloatingLightsTilesInTurnAndSinksTheChain()
    {
        StandIn.Reset();
        FloatingSystem first = null, next = null;
        AudioClip[] clips = Enumerable.Range(0, 3).Select(i => AudioClip.Create("step" + i, 100, 1, 100, false)).ToArray();
        StandIn.Build(() =>
        {
            Body();
            first = Floating(3, clips);
            first.nextSystem = next = Floating(0, clips);
        });
        StandIn.Frame();
        first.OnActivatorEnter();
        StandIn.Run(1f);
        Near(Vector3.zero, first.transform);
        AudioSource sound = first.source.GetComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
        {
            Assert.False(next.enabled);
            StepOn(i);
            Assert.Same(clips[i], sound.clip);
        }
        Assert.True(next.enabled);
        StepOn(1);
        Assert.Same(first.off, sound.clip);
        StandIn.Run(1f);
        Assert.False(first.enabled);
        Assert.False(next.enabled);
        Near(Vector3.down * 3, first.transform);
        Near(Vector3.down * 3, next.transform);
    }
}
