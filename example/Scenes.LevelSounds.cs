using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// More sound objects, x 122 to 182. Walked into: a branch (x 125), a wooden post (130), a ledge the player
    /// falls from as it leaves it (135) and a zone that turns the conveyor's sound off (140). The PushPull mechanism
    /// sounds its grab, timer, push, return and stop. The others sit off the path, each named after its script,
    /// and are played by a click as their animation or UI event would: "Rockfall" (OnActivatorEnter) lets a meteor
    /// fall onto an IgnoreAll block and a cave boulder drop, "Conveyor" (OnEnd) starts its wire, "Magnet"
    /// (PlaySound FROM TO) sounds a change of its polarity and "Connector" (OnActivatorEnter, OnActivatorRestart)
    /// connects. Two sound events lie across the path: "CharacterSoundEvent" (x 145) sounds for the player, and
    /// "EstalactitasSoundEvent" (x 115, reaching under the trapdoor's crate) for the falling crate and not the player.
    /// </summary>
    static void LevelSounds()
    {
        var branch = Sound<BranchSound>("BranchSound");
        branch.clip = Clip("branch", 0.5f);
        Zone<BranchSoundTrigger>("BranchSoundTrigger", 125f, true).soundController = branch;
        Zone<HitWood>("HitWood", 130f, false).clips = new[] { Clip("wood", 0.5f) };
        Source(Zone<CharacterFallingSound>("CharacterFallingSound", 135f, true).gameObject, "fall", 1f);
        Event<CharacterSoundEvent>(new Vector3(145f, 1f, 0f), new Vector3(1f, 2f, 4f)).clip = Clip("character", 1f);
        Event<EstalactitasSoundEvent>(new Vector3(115f, 1.5f, 5f), new Vector3(1f, 2f, 12f)).clip = Clip("stalactites", 1f);
        var conveyor = Sound<ConveyorSoundManager>("Conveyor", "conveyor");
        conveyor.GetComponent<AudioSource>().loop = true;
        Zone<DisableSoundControllers>("DisableSoundControllers", 140f, true).controllersToDisable = new[] { conveyor.gameObject };
        conveyor.wireMover = Part(conveyor.transform, "Conveyor Wire", true).AddComponent<WireMover>();
        conveyor.wireMover.enabled = false;
        var start = conveyor.gameObject.AddComponent<NotifyComponent>();
        start.components = new MonoBehaviour[] { conveyor.wireMover };
        start.behaviours = new Behaviour[0];
        start.colliders = new Collider[0];
        start.enable = true;

        var pushPull = StandIn.Find("PushPull");
        var timer = Source(pushPull, null, 0f).gameObject.AddComponent<MechanismSoundPlayer>();
        timer.mechanism = pushPull.GetComponent<Mechanism>();
        timer.grabbedClip = Clip("grabbed", 5f);
        timer.timeClip = Clip("timer", 5f);
        var mechanism = Source(Part(pushPull.transform, "PushPull Sound", true), null, 0f).gameObject.AddComponent<MechanismSound>();
        mechanism.outClip = Clip("out", 0.2f);
        mechanism.returnClip = Clip("return", 5f);
        mechanism.stopedClip = Clip("stopped", 0.5f);

        var meteor = Sound<MeteorSoundController>("Meteor");
        meteor.flightClip = Clip("flight", 1f);
        meteor.collisionClip = Clip("impact", 1f);
        meteor.gameObject.AddComponent<MeteorActivation>().SoundController = meteor;
        meteor.gameObject.AddComponent<MeteorCollision>().SoundController = meteor;
        meteor.gameObject.AddComponent<Rigidbody>();
        meteor.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        Box("Meteor Ground", Layers.IGNOREALL, null, new Vector3(150f, 18.5f, 10f), Vector3.one, false);
        var boulder = Sound<CaveBoulderSound>("CaveBoulderSound");
        boulder.clip = Clip("cave-boulder", 1f);
        boulder.gameObject.AddComponent<Rigidbody>();
        var rockfall = new GameObject("Rockfall").AddComponent<EnableOnActivate>();
        rockfall.gos = new[] { meteor.gameObject, boulder.gameObject };
        rockfall.enable = true;
        meteor.gameObject.SetActive(false);
        boulder.gameObject.SetActive(false);

        Sound<BridgeSoundController>("BridgeSoundController").clips = new[] { Clip("bridge", 1f) };
        Sound<CollapseRuinSound>("CollapseRuinSound", "ruin");
        var platform = Sound<CollapsinPlatformSound>("CollapsinPlatformSound");
        platform.clip = Clip("collapse", 1f);
        platform.gameObject.AddComponent<CollapsingPlatformTrigger>();
        Sound<CollisionSound>("CollisionSound").clips = new[] { Clip("collision", 1f) };
        Sound<CombinedMechanismSound>("CombinedMechanismSound").mechanismClip = Clip("combined", 1f);
        var door = Sound<DoorSound>("DoorSound");
        door.OpenClip = Clip("door-open", 1f);
        door.HitClip = Clip("door-hit", 1f);
        var gui = Sound<GUISoundsController>("GUISoundsController");
        gui.TreasureFoundClips = new[] { Clip("treasure", 1f) };
        gui.AllTreasureFoundClips = new[] { Clip("all-treasures", 1f) };
        gui.CountAwardsClips = new[] { Clip("prize", 1f) };
        Sound<LiftSoundController>("LiftSoundController", "lift");
        var lighting = Sound<LightingSound>("LightingSound");
        lighting.clips = new[] { Clip("lightning", 1f) };
        lighting.animatorController = lighting.gameObject.AddComponent<RaySoundAnimator>();
        lighting.animatorController.currentVolume = 0.8f;
        Sound<LoopAnimationSound>("LoopAnimationSound").clip = Clip("loop", 1f);
        var magnet = Sound<MagnetSound>("Magnet");
        magnet.ascending = Source(Part(magnet.transform, "Magnet Ascending", true), "ascending", 1f);
        magnet.descending = Source(Part(magnet.transform, "Magnet Descending", true), "descending", 1f);
        var calendar = Sound<MayanCalendarSound>("MayanCalendarSound");
        calendar.OpenDoorClip = Clip("calendar-open", 1f);
        calendar.CloseDoorClip = Clip("calendar-close", 1f);
        var save = Sound<SAvePointSoundController>("SAvePointSoundController");
        save.interactClip = Clip("interact", 1f);
        save.SaveClip = Clip("save", 1f);
        Sound<SoundEvent>("SoundEvent").clip = Clip("event", 1f);
        var connector = Sound<ConnectorSound>("Connector");
        connector.clipConnected = Clip("connected", 1f);
        connector.clipDisconected = Clip("disconnected", 1f);
        connector.gameObject.AddComponent<Connector>();

        // Sand jumps: the player's animation events.
        var sand = StandIn.Find("Player").AddComponent<SandSoundController>();
        sand.LandingClip = Clip("landing", 0.5f);
        sand.StartJumpClip = Clip("jump-start", 0.5f);
        sand.EndJumpClip = Clip("jump-end", 0.5f);
    }

    /// <summary>A script on a new object off the path (x 150, y 20, z 10) with a silent AudioSource.</summary>
    static T Sound<T>(string name, string clip = null) where T : MonoBehaviour
    {
        var source = Source(new GameObject(name), clip, 1f);
        source.transform.position = new Vector3(150f, 20f, 10f);
        return source.gameObject.AddComponent<T>();
    }

    /// <summary>A sound event on a trigger box named after it, with a silent AudioSource.</summary>
    static T Event<T>(Vector3 position, Vector3 size) where T : SoundEvent
    {
        return Source(Box(typeof(T).Name, 0, null, position, size, true).gameObject, null, 0f).gameObject.AddComponent<T>();
    }

    /// <summary>A script on a box across the path at x, 2 high.</summary>
    static T Zone<T>(string name, float x, bool trigger) where T : MonoBehaviour
    {
        return Box(name, 0, null, new Vector3(x, 1f, 0f), new Vector3(1f, 2f, 4f), trigger).gameObject.AddComponent<T>();
    }
}
