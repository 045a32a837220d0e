using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    static Transform body;

    /// <summary>Rows of three, 2 apart.</summary>
    static IdentifyTrigger[] Tiles(int n, float y, float h)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            var box = new GameObject("Tile" + i).AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(1.8f, h, 1.8f);
            box.transform.position = new Vector3(i % 3 * 2, y, i / 3 * 2);
            return box.gameObject.AddComponent<IdentifyTrigger>();
        }).ToArray();
    }

    /// <summary>Ground triggers inside the areas.</summary>
    static T Puzzle<T>(int n) where T : MonoBehaviour
    {
        dynamic p = new GameObject(typeof(T).Name).AddComponent<T>();
        p.triggersArea = Tiles(n, 1f, 2.4f);
        p.triggersGround = Tiles(n, 0f, 0.2f);
        p.up = p.transform;
        p.rends = Enumerable.Range(0, n + 1).Select(i => new GameObject("Rend").AddComponent<MeshRenderer>()).ToArray<Renderer>();
        return p;
    }

    static void Body()
    {
        var go = new GameObject("Player");
        go.layer = Layers.PLAYER;
        go.AddComponent<Rigidbody>().isKinematic = true;
        go.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
        body = go.transform;
        body.position = Vector3.up * 10;
    }

    /// <summary>Away, into the area, onto the ground.</summary>
    static void StepOn(int i)
    {
        foreach (float y in new[] { 10f, 1.5f, 0f })
        {
            body.position = new Vector3(i % 3 * 2, y, i / 3 * 2);
            StandIn.Run(0.05f);
        }
    }

    static bool[] Lit(params int[] on) => Enumerable.Range(0, 9).Select(on.Contains).ToArray();

    [Fact]
    public void FlippingGridTogglesNeighboursAndOpensTheDoor()
    {
        StandIn.Reset();
        FlippingSystem grid = null, next = null;
        Animator door = null;
        StandIn.Build(() =>
        {
            Body();
            grid = Puzzle<FlippingSystem>(9);
            grid.nextSystem = next = Puzzle<FlippingSystem>(0);
            grid.width = 3;
            grid.mat = new Material((Shader)null);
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
        Assert.Equal(Lit(1, 3, 4, 5, 7), grid.steps);
        StepOn(4);
        StepOn(0);
        Assert.Equal(Lit(0, 1, 3), grid.steps);
        foreach (int i in new[] { 2, 4, 6 }) StepOn(i);
        Assert.False(next.enabled);
        StepOn(8);
        Assert.Equal(Lit(0, 1, 2, 3, 4, 5, 6, 7, 8), grid.steps);
        Assert.True(next.enabled);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("Open"));
    }

    [Fact]
    public void FloatingLightsTilesInTurnAndSinksTheChain()
    {
        StandIn.Reset();
        FloatingSystem first = null, next = null;
        var clips = Enumerable.Range(0, 4).Select(i => AudioClip.Create("clip" + i, 100, 1, 100, false)).ToArray();
        StandIn.Build(() =>
        {
            Body();
            foreach (FloatingSystem f in new[] { first = Puzzle<FloatingSystem>(3), next = Puzzle<FloatingSystem>(0) })
            {
                f.up = new GameObject("Up").transform;
                f.down = new GameObject("Down").transform;
                f.down.position = Vector3.down * 3;
                f.speed = 20f;
                f.anims = new Animator[0];
                f.clips = clips;
                f.off = clips[3];
                f.source = new GameObject("Source").AddComponent<RandomSoundTimer>();
            }
            first.nextSystem = next;
        });
        StandIn.Frame();
        first.OnActivatorEnter();
        StandIn.Run(1f);
        Assert.True(first.transform.position.y > -0.05f);
        var sound = first.source.GetComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
        {
            Assert.False(next.enabled);
            StepOn(i);
            Assert.Same(clips[i], sound.clip);
        }
        Assert.True(next.enabled);
        StepOn(1);
        Assert.Same(clips[3], sound.clip);
        StandIn.Run(1f);
        Assert.False(first.enabled || next.enabled);
        Assert.True(first.transform.position.y < -2.95f && next.transform.position.y < -2.95f);
    }
}
