using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The notifies, activators and level parts, x 92 to 122. On the way: "LevelPart 1" (x 95), which switches on
    /// "LevelPart 2" (x 100), and a LayerSwitcher zone (x 104 to 108) over "Overlay". On the player: its ragdoll
    /// (shown) and animated model (hidden) with the selectable models. Off the way, each notify is named after its
    /// script and run by a click of OnEnd (NotifyParticle and EarthquakeActivator: OnStart), with the target whose
    /// change shows; the activators NotifyIActivable (to "Lamp" and, a second later, NotifyAnimatorSpeed) and
    /// NotifyIActivableRestart (NotifyAnimatorSpeed back to speed 1). OnReturn undoes each.
    /// </summary>
    static void LevelNotifies()
    {
        var player = StandIn.Find("Player").transform;
        var ragdoll = player.gameObject.AddComponent<RagdollHelper>();
        ragdoll.ragdoll = Part(player, "Ragdoll", true);
        ragdoll.animatedModel = Part(player, "Animated Model", false);
        var model = ragdoll.animatedModel.transform;
        player.gameObject.AddComponent<ModelSelectorSystem>().models = new[] { Part(model, "Boy", true).transform, Part(model, "Girl", true).transform };

        var next = Box("LevelPart 2", 0, null, new Vector3(100f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject.AddComponent<LevelPart>();
        next.disableObject = true;
        next.gameObject.SetActive(false);
        var part = Box("LevelPart 1", 0, null, new Vector3(95f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject.AddComponent<LevelPart>();
        part.disableObject = true;
        part.togglePartActivator = next;
        var switcher = Box("LayerSwitcher", 0, null, new Vector3(106f, 1f, 0f), new Vector3(4f, 2f, 4f), true).gameObject.AddComponent<LayerSwitcher>();
        switcher.overlayLayer = Layers.IgnorePlayer;
        switcher.objects = new[] { Part(switcher.transform, "Overlay", true) };

        var shown = Notify<GameObjectNotify>("GameObjectNotify");
        shown.objects = new[] { Part(shown.transform, "Gate", false) };
        shown.respawnable = true;
        Notify<NotifyIRespawn>("NotifyIRespawn").respawnableObjects = new[] { shown.gameObject };

        var platforms = Notify<NotifyPlatform>("NotifyPlatform");
        platforms.platforms = new[] { Box("Moving Platform", Layers.PLATFORMS, null, new Vector3(110f, 2f, 10f), new Vector3(3f, 0.2f, 2f), false).gameObject.AddComponent<Platform>() };
        platforms.activate = platforms.activateOnAwake = platforms.respawnable = true;

        var sparks = Notify<NotifyParticleSystem>("NotifyParticleSystem");
        sparks.particles = new[] { Part(sparks.transform, "Sparks", true).AddComponent<ParticleSystem>() };
        sparks.emitParticles = sparks.respawnable = true;
        var dust = Notify<NotifyParticle>("NotifyParticle");
        dust.particles = new[] { Part(dust.transform, "Dust", true).AddComponent<ParticleSystem>() };
        dust.SoundController = Source(dust.gameObject, null, 0f).gameObject.AddComponent<ParticleSound>();
        dust.SoundController.clip = Clip("dust", 1f);

        Notify<NotifyRagdoll>("NotifyRagdoll");
        var shake = Notify<NotifyCameraShake>("NotifyCameraShake");
        shake.onEnd = true;
        shake.duration = 1f;
        shake.intensity = 0.2f;
        var near = Notify<NotifyCameraNearPlane>("NotifyCameraNearPlane");
        near.cameras = new[] { StandIn.Find("Main Camera").GetComponent<Camera>() };
        near.nearPlane = 0.05f;

        var layers = Notify<LayerSwitchNotify>("LayerSwitchNotify");
        layers.nextLayer = "IgnorePlayer";
        layers.objects = new[] { Part(layers.transform, "Ledge", true) };
        layers.playerModel = layers.respawnable = true;

        Notify<NotifyIAutoPlayerController>("NotifyIAutoPlayerController");
        Notify<NotifyIAutoPlayerController>("NotifyIAutoPlayerController Stop").startAutoController = false;
        Notify<NotifyLoadScene>("NotifyLoadScene").levelName = "Level2";
        Notify<NotifyIPrint>("NotifyIPrint").onEnd = true;

        // The trapdoor holds a crate over a floor until NotifyComponent switches its collider off.
        var trapdoor = Notify<NotifyComponent>("NotifyComponent");
        trapdoor.colliders = new Collider[] { Box("Trapdoor", 0, null, new Vector3(115f, 3f, 10f), new Vector3(2f, 0.2f, 2f), false) };
        trapdoor.components = new MonoBehaviour[0];
        trapdoor.behaviours = new Behaviour[0];
        Box("Crate", 0, null, new Vector3(115f, 3.6f, 10f), Vector3.one, false).gameObject.AddComponent<Rigidbody>();
        Box("Pit Floor", 0, null, new Vector3(115f, 0f, 10f), new Vector3(2f, 0.2f, 2f), false);

        var quake = Source(new GameObject("Earthquake Sound"), "earthquake", 5f);
        quake.gameObject.AddComponent<Animator>().runtimeAnimatorController = States("DownVolume", "MaxVolume");
        Notify<EarthquakeActivator>("EarthquakeActivator").soundController = quake.gameObject.AddComponent<EarthquakeSound>();

        // The activators: the lamp at once, and a second later the wheel's speed follows the player's input.
        var wheel = Source(new GameObject("NotifyAnimatorSpeed"), "wheel", 2f);
        wheel.loop = true;
        wheel.gameObject.AddComponent<Animator>().runtimeAnimatorController = States("Turning");
        var speed = wheel.gameObject.AddComponent<NotifyAnimatorSpeed>();
        speed.soundFader = wheel.gameObject.AddComponent<SoundFader>();
        speed.speedMultiplier = 0.5f;
        var lamp = Notify<EnableOnActivate>("EnableOnActivate");
        lamp.gos = new[] { Part(lamp.transform, "Lamp", false) };
        lamp.enable = true;
        var after = Notify<ActivateAfterTime>("ActivateAfterTime");
        after.activables = new MonoBehaviour[] { speed };
        var activator = Notify<NotifyIActivable>("NotifyIActivable");
        activator.activables = new[] { lamp.gameObject, after.gameObject };
        activator.iActivables = new MonoBehaviour[0];
        activator.delay = 0.5f;
        activator.restartOnReturn = true;
        var restart = Notify<NotifyIActivableRestart>("NotifyIActivableRestart");
        restart.activables = new[] { wheel.gameObject };
        restart.iActivables = new MonoBehaviour[0];
        restart.enterOnReturn = true;
    }

    /// <summary>A script on its own object, off the way (z 10).</summary>
    static T Notify<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(107f, 0f, 10f);
        return go.AddComponent<T>();
    }

    /// <summary>A controller with these states, a second each.</summary>
    static RuntimeAnimatorController States(params string[] names)
    {
        var controller = new RuntimeAnimatorController();
        foreach (string name in names) controller.AddState(name, 1f);
        return controller;
    }
}
