using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Build indices 2-15: the project's layer names, the ground (x -12 to 212), the player at the origin, the
    /// camera rig, the options and on-screen buttons, then along +x a Slide zone (x 5 to 7), a PushPull zone with its
    /// Mechanism (x 10.5 to 11.5) and a Climb zone (x 16 to 17, 4 high); a death zone at x -6, photo mode
    /// ("PhotoMode") and a loading screen; the level's events last, each part on its own stretch of the way: sounds
    /// (x 18 to 32), the player's modes and the puzzles (32 to 92), notifies (92 to 122), more sounds (122 to 182)
    /// and the level's objects (182 to 212).
    /// </summary>
    static void Level()
    {
        string[] layers = { "Platforms", "Player", "Ground", "Slide", "Wall", "Activator", "Triggers", "IgnorePlayer", "Death" };
        for (int i = 0; i < layers.Length; i++) StandIn.DefineLayer(Layers.PLATFORMS + i, layers[i]);
        StandIn.DefineLayer(Layers.IGNOREALL, "IgnoreAll");

        Box("Ground", Layers.GROUND, null, new Vector3(100f, -0.5f, 0f), new Vector3(224f, 1f, 4f), false);

        var rig = new GameObject("Camera Rig");
        rig.transform.position = new Vector3(0f, 2f, -10f);
        var cam = new GameObject("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(rig.transform, false);

        var player = new GameObject("Player");
        player.layer = Layers.PLAYER;
        player.AddComponent<AudioSource>().playOnAwake = false;
        player.AddComponent<PlayerController>();
        player.AddComponent<SoundCharacter>();
        player.AddComponent<AutoPlayerController>();
        player.AddComponent<KiteState>();
        var body = player.AddComponent<BoxCollider>();
        body.center = new Vector3(0f, 0.5f, 0f);
        body.size = new Vector3(0.6f, 1f, 0.6f);
        var moves = new RuntimeAnimatorController();
        moves.AddState("Grounded", 1f);
        moves.AddBehaviour(ScriptableObject.CreateInstance<ClimbCharacterSoundBehaviour>());
        player.GetComponent<Animator>().runtimeAnimatorController = moves;

        new GameObject("Options", typeof(OptionsGUI));
        var buttons = new GameObject("GameButtons").AddComponent<GameButtonsUIController>();
        buttons.grab = Part(buttons.transform, "Grab", false);
        buttons.crouch = Part(buttons.transform, "Crouch", true);
        buttons.stick = Part(buttons.transform, "Stick", true).transform;
        buttons.knob = Part(buttons.stick, "Knob", true).transform;

        Box("Slide", 0, Tags.SLIDE, new Vector3(6f, 1f, 0f), new Vector3(2f, 2f, 4f), true);
        Box("PushPull", 0, Tags.PUSHPULL, new Vector3(11f, 1f, 0f), new Vector3(1f, 2f, 4f), true).gameObject.AddComponent<Mechanism>();
        Box("Climb", 0, Tags.CLIMB, new Vector3(16.5f, 2f, 0f), new Vector3(1f, 4f, 4f), true);
        Box("Death", Layers.DEATH, null, new Vector3(-6f, 1f, 0f), new Vector3(1f, 2f, 4f), true);

        var photo = new GameObject("PhotoMode").AddComponent<ShareScreenshot>();
        photo.cameras = new Camera[0];
        photo.photoModePanel = Part(photo.transform, "Photo Mode Panel", false);
        photo.photoPanel = Part(photo.transform, "Photo Panel", false);
        photo.capture = Part(photo.photoPanel.transform, "Capture", true).AddComponent<UITexture>();
        photo.obturer = Part(photo.photoPanel.transform, "Obturer", true).AddComponent<UIPlayTween>();
        photo.obturer.tweenTarget = Part(photo.obturer.transform, "Flash", false);
        photo.playFeedback = Part(photo.photoPanel.transform, "Feedback", true).AddComponent<UIPlayTween>();
        photo.playFeedback.tweenTarget = Part(photo.playFeedback.transform, "Feedback Label", false);
        photo.saveFeedBack = photo.playFeedback.tweenTarget.AddComponent<UILabel>();

        LoadingScreen();
        LevelEvents();
        LevelModes();
        LevelNotifies();
        LevelSounds();
        LevelObjects();
    }

    static BoxCollider Box(string name, int layer, string tag, Vector3 position, Vector3 size, bool trigger)
    {
        var go = new GameObject(name);
        go.layer = layer;
        if (tag != null) go.tag = tag;
        go.transform.position = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Part(Transform parent, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }
}
