using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The level's sound objects: behind the player a bin (x -1.5) and a hanging platform (x -3.5); a lever
    /// ("Lever", activated by a click); beyond the climb a breakable bridge (x 22 to 24) and a boulder rolling
    /// from x 26.5 into a stopper; the season station ("Station", its OnEnd by a click) with the ambient, the two
    /// backgrounds and the final sound.
    /// </summary>
    static void LevelEvents()
    {
        var bin = Source(Box("Garbage", 0, null, new Vector3(-1.5f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject, "garbage", 0.5f);
        bin.gameObject.AddComponent<GarbageSound>().clips = new[] { bin.clip };
        var hanging = Source(Box("Hanging Platform", 0, null, new Vector3(-3.5f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject, "creak", 1f);
        hanging.loop = true;
        hanging.gameObject.AddComponent<HangingPlatformSound>();

        var lever = Source(new GameObject("Lever"), null, 0f);
        lever.gameObject.AddComponent<RandomPitchModifier>();
        lever.gameObject.AddComponent<LeverSound>().clip = Clip("lever", 0.5f);

        var bridge = new GameObject("Bridge").AddComponent<BridgeController>();
        for (int i = 0; i < 3; i++)
        {
            var plank = Box("Plank " + i, 0, null, new Vector3(22f + i, -0.1f, 0f), new Vector3(1f, 0.2f, 4f), false).gameObject;
            plank.transform.SetParent(bridge.transform);
            plank.AddComponent<Rigidbody>().isKinematic = true;
            plank.AddComponent<PlatformBreakableEvtalin>();
            var crack = Source(new GameObject("Plank Sound " + i), null, 0f);
            crack.transform.SetParent(plank.transform, false);
            crack.gameObject.AddComponent<BreakablePlatformSound>().breakClip = Clip("crack", 1f);
        }

        var boulder = Source(Box("Boulder", 0, null, new Vector3(26.5f, 0.5f, 0f), Vector3.one, false).gameObject, "rolling", 0.3f);
        boulder.gameObject.AddComponent<Rigidbody>().velocity = Vector3.right * 2f;
        boulder.gameObject.AddComponent<BoulderSound>();
        Box("Stopper", 0, null, new Vector3(28.5f, 1f, 0f), new Vector3(1f, 2f, 4f), false).gameObject.AddComponent<RigidbodySleep>();

        var station = new GameObject("Station").AddComponent<ChangeStation>();
        station.station = ChangeStation.Stations.WINTER;
        station.ambientManager = Source(new GameObject("Ambient"), null, 0f).gameObject.AddComponent<AmbientManager>();
        station.ambientManager.clips = new[] { Clip("summer", 9f), Clip("autumn", 9f), Clip("spring", 9f), Clip("winter", 9f) };
        station.backgroundManager = new GameObject("Backgrounds").AddComponent<BackgroundMixerManager>();
        station.backgroundManager.main = Background("Main Background");
        station.backgroundManager.stonehenge = Background("Stonehenge Background");
        station.finalSoundController = Source(new GameObject("Final Sound"), "final", 3f).gameObject.AddComponent<FinalSoundController>();

        // The player's climb sounds and its Animator's climbing states, entered on the climb mode's ClimbStart
        // trigger and left on its ClimbEnd.
        var player = StandIn.Find("Player").GetComponent<SoundCharacter>();
        player.climbGrabClip = Clip("grab", 0.3f);
        player.climbSounds = new[] { Clip("step", 0.2f) };
        player.climbJumpClip = Clip("jump", 0.3f);
        var moves = player.GetComponent<Animator>().runtimeAnimatorController;
        moves.AddState("HangJump", 0.2f, "Climb", "Climbing");
        moves.AddState("Climb", 0.5f, null, "Climbing");
        moves.AddState("ClimbJump", 0.5f, "Grounded", "Climbing");
        moves.AddTransition("Grounded", "ClimbStart", "HangJump");
        moves.AddTransition("Climb", "ClimbEnd", "ClimbJump");
    }

    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    /// <summary>A silent AudioSource on go, with a clip if one is named.</summary>
    static AudioSource Source(GameObject go, string clip, float seconds)
    {
        var source = go.AddComponent<AudioSource>();
        source.playOnAwake = false;
        if (clip != null) source.clip = Clip(clip, seconds);
        return source;
    }

    /// <summary>A background loop whose Animator fades it in (MaxVolume) and out (DownVolume).</summary>
    static MainBackgroundManager Background(string name)
    {
        var source = Source(new GameObject(name), name, 60f);
        source.playOnAwake = source.loop = true;
        var fades = new RuntimeAnimatorController();
        fades.AddState("Playing", 1f);
        fades.AddState("MaxVolume", 1f);
        fades.AddState("DownVolume", 1f);
        source.gameObject.AddComponent<Animator>().runtimeAnimatorController = fades;
        return source.gameObject.AddComponent<MainBackgroundManager>();
    }
}
