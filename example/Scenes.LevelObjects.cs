using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The level's objects and helpers, x 182 to 212. On the way a gust zone (x 186) and the "Outline" (x 200), whose
    /// "Outliner" shows as the player comes within 10 and hides once it is past. Above the way (y 20), each named
    /// after its script: the debug screens (the "ScreenActivator" button sends the "Debug Activator" into the gust;
    /// TestQuality's quality buttons), objects that follow the player, spin, copy the spin, grow and face the camera
    /// (their "... Tip" child shows the turn or size), particles that "ParticlePlayer" plays, the treasure panel, a
    /// light that the loading screen switches, an editor replacer, the script holders, and an inactive "Accel" that
    /// "Accel Switch" turns on.
    /// </summary>
    static void LevelObjects()
    {
        var gust = Source(Box("GustController", 0, null, new Vector3(186f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject, "gust", 2f);
        gust.gameObject.AddComponent<GustController>();
        var screen = Part(gust.transform, "ScreenActivator", true).AddComponent<ScreenActivator>();
        screen.main = true;
        screen.activator = Box("Debug Activator", Layers.PLAYER, null, new Vector3(183f, 20f, 0f), Vector3.one, false);
        screen.activator.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        Above<TestQuality>(184f);

        var outline = Above<Outline>(200f);
        outline.transform.position = new Vector3(200f, 1f, 0f);
        outline.gameObject.AddComponent<MeshFilter>();
        Rendered(outline);
        outline.outliner = Part(outline.transform, "Outliner", false);
        Rendered(outline.outliner.AddComponent<MeshFilter>());
        outline.outlineRight = false;

        Transform player = StandIn.Find("Player").transform;
        var copy = Above<CopyPosition>(188f);
        copy.target = player;
        copy.constrains = Vector3.right;
        Above<DistanceBetween>(189f).to = player;
        var spin = Above<AddTorque>(190f);
        spin.torque = 1f;
        spin.gameObject.AddComponent<Rigidbody>().useGravity = false;
        var turn = Above<CopyRotationQuaternion>(191f);
        turn.target = spin.transform;
        var grow = Above<LerpToSize>(192f);
        grow.size = Vector3.one * 2f;
        grow.lerpSpeed = 0.1f;
        var look = Above<LookCameraDirection>(193f);
        look.transform.rotation = Quaternion.LookRotation(Vector3.right);
        foreach (Component c in new Component[] { spin, turn, grow, look }) Part(c.transform, c.name + " Tip", true).transform.localPosition = Vector3.forward;

        var flash = Above<FlashController>(194f);
        flash.anim = flash.gameObject.AddComponent<Animator>();
        flash.anim.runtimeAnimatorController = new RuntimeAnimatorController();
        flash.anim.runtimeAnimatorController.AddState("Idle", 1f);
        flash.anim.runtimeAnimatorController.AddState(flash.animation, 1f, "Idle");
        flash.playTime = 2f;
        Rendered(Above<ManualOcclusion>(195f));

        var particles = Above<ParticlePlayer>(196f);
        particles.particles = new[]
        {
            Part(particles.transform, "Sparks", true).AddComponent<ParticleSystem>(),
            Part(particles.transform, "UnscaledTimeParticle", true).AddComponent<UnscaledTimeParticle>().GetComponent<ParticleSystem>()
        };
        Above<ParticleAtractor>(198f).pSystem = particles.particles[0];

        var treasure = Above<UITreasureManager>(202f);
        treasure.TreasureCanvasGroup = treasure.gameObject.AddComponent<CanvasGroup>();
        var back = treasure.ButtonBackToYourHome = Part(treasure.transform, "Back To Your Home", false);
        back.AddComponent<UIGameButton>().currentButton = Source(back, "button", 0.2f).gameObject;
        Part(treasure.transform, "UITreasureInitializer", true).AddComponent<UITreasureInitializer>();

        var light = Above<LoadingScreenListenerBehaviour>(204f);
        light.off = new Material((Shader)null) { name = "Off" };
        light.on = new Material((Shader)null) { name = "On" };
        Rendered(light);
        Rendered(Above<SetStencil>(205f)).stencilID = 2;
        StandIn.CreatePrefab("Objects/Rock");
        var replace = Above<ReplaceObject>(206f);
        replace.prefabName = "Objects/Rock";
        replace.change = true;
        Above<FloatValue>(207f).value = 1f;
        Above<SendDeviceInfo>(208f);
        Above<StalactitasController>(209f);
        Above<VibrationController>(210f);

        var accel = Above<Accel>(211f).gameObject;
        accel.SetActive(false);
        var accelSwitch = Above<EnableOnActivate>(212f);
        accelSwitch.name = "Accel Switch";
        accelSwitch.gos = new[] { accel };
        accelSwitch.enable = true;
    }

    /// <summary>An object named after its script, above the way at x.</summary>
    static T Above<T>(float x) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(x, 20f, 0f);
        return go.AddComponent<T>();
    }

    /// <summary>A renderer with a blank material on c's object.</summary>
    static T Rendered<T>(T c) where T : Component
    {
        c.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
        return c;
    }
}
