using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The player's mode zones and the puzzles, x 32 to 92: a ledge (x 34 to 38, 1 high) to drop from into the Fall
    /// zone (38 to 41), the Kite zone (44 to 50), a LookAt zone (52 to 60) around a Find zone above the ground
    /// (55 to 57, from 1.2 high), the Touch zone (62 to 64); a FlippingSystem row of three tiles (x 67 to 71) that
    /// opens "Flipping Door", and a FloatingSystem of three tiles (x 77 to 81) that raises "Floating Platform"
    /// (x 85). "Puzzle Activator" (its OnEnd by a click) activates both puzzles.
    /// </summary>
    static void LevelModes()
    {
        Box("Fall Ledge", Layers.GROUND, null, new Vector3(36f, 0.5f, 0f), new Vector3(4f, 1f, 4f), false);
        Box("Fall", 0, Tags.FALL, new Vector3(39.5f, 1.25f, 0f), new Vector3(3f, 2.5f, 4f), true);
        Box("Kite", 0, Tags.KITE, new Vector3(47f, 2.5f, 0f), new Vector3(6f, 5f, 4f), true);
        var look = Box("LookAt", 0, Tags.LOOK, new Vector3(56f, 2f, 0f), new Vector3(8f, 4f, 4f), true).transform;
        Part(look, "LookAtPosition", true).transform.position = new Vector3(56f, 3f, 5f);
        Box("Find", 0, Tags.FIND, new Vector3(56f, 2.45f, 0f), new Vector3(2f, 2.5f, 4f), true);
        Box("Touch", 0, Tags.TOUCH, new Vector3(63f, 1f, 0f), new Vector3(2f, 2f, 4f), true);

        var lit = new Material((Shader)null);
        var flipping = new GameObject("FlippingSystem").AddComponent<FlippingSystem>();
        flipping.transform.position = new Vector3(69f, 0f, 0f);
        flipping.up = flipping.transform;
        flipping.width = 3;
        flipping.rends = Tiles(flipping, "Flipping Tile", 67f, 3, out flipping.triggersArea, out flipping.triggersGround);
        flipping.mat = lit;
        var door = new GameObject("Flipping Door");
        door.transform.position = new Vector3(73f, 1f, 0f);
        MenuAnimator(door, "Close", "Close", "Open", "Open");
        flipping.door = door.AddComponent<AnimableObject>();

        var floating = Floating(new GameObject("FloatingSystem"), new Vector3(79f, 0f, 0f));
        floating.rends = Tiles(floating, "Floating Tile", 77f, 3, out floating.triggersArea, out floating.triggersGround);
        floating.mat = new[] { lit };
        floating.clips = new[] { Clip("tile 0", 0.5f), Clip("tile 1", 0.5f), Clip("tile 2", 0.5f) };
        floating.off = Clip("off", 1f);
        var platform = Box("Floating Platform", Layers.GROUND, null, new Vector3(85f, 0.25f, 0f), new Vector3(2f, 0.5f, 4f), false);
        floating.nextSystem = Floating(platform.gameObject, platform.transform.position);
        floating.nextSystem.rends = new Renderer[] { platform.gameObject.AddComponent<MeshRenderer>() };
        floating.nextSystem.triggersArea = floating.nextSystem.triggersGround = new IdentifyTrigger[0];

        var activator = new GameObject("Puzzle Activator").AddComponent<NotifyIActivable>();
        activator.activables = new GameObject[0];
        activator.iActivables = new MonoBehaviour[] { flipping, floating };
    }

    /// <summary>A FloatingSystem on go at up, 3 below it until activated, playing "on" as it rises.</summary>
    static FloatingSystem Floating(GameObject go, Vector3 up)
    {
        var system = go.AddComponent<FloatingSystem>();
        system.up = Part(null, go.name + " Up", true).transform;
        system.down = Part(null, go.name + " Down", true).transform;
        go.transform.position = system.up.position = up;
        system.down.position = up + Vector3.down * 3f;
        system.speed = 5f;
        system.anims = new Animator[0];
        system.on = Clip("on", 1f);
        system.source = Source(go, null, 0f).gameObject.AddComponent<RandomSoundTimer>();
        return system;
    }

    /// <summary>
    /// n tiles of a puzzle under system along x from x0, 2 apart: a tall area trigger over a thin ground trigger that
    /// holds the tile's renderer. The gaps are wider than the player, so it leaves one area before it enters the next.
    /// </summary>
    static Renderer[] Tiles(Component system, string name, float x0, int n, out IdentifyTrigger[] areas, out IdentifyTrigger[] grounds)
    {
        var unlit = new Material((Shader)null);
        var rends = new Renderer[n];
        areas = new IdentifyTrigger[n];
        grounds = new IdentifyTrigger[n];
        for (int i = 0; i < n; i++)
        {
            var area = Box(name + " " + i, Layers.TRIGGERS, null, new Vector3(x0 + 2f * i, 1.25f, 0f), new Vector3(1.2f, 2.5f, 4f), true);
            var ground = Box(name + " " + i + " Ground", Layers.TRIGGERS, null, new Vector3(x0 + 2f * i, 0f, 0f), new Vector3(1.2f, 0.2f, 4f), true);
            area.transform.SetParent(system.transform);
            ground.transform.SetParent(system.transform);
            areas[i] = area.gameObject.AddComponent<IdentifyTrigger>();
            grounds[i] = ground.gameObject.AddComponent<IdentifyTrigger>();
            rends[i] = ground.gameObject.AddComponent<MeshRenderer>();
            rends[i].sharedMaterial = unlit;
        }
        return rends;
    }
}
