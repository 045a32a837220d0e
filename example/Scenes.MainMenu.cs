/*
 * Builds the main menu scene: a camera rig whose camera gets a Camera3D, the language and font
 * objects, and a MainMenu whose camera and character Animators, six tweened panels, alert,
 * tutorial, stats and mascot are created and wired to its fields, then notifications and a loading
 * screen. MenuAnimator, MenuTween, MenuChild and MenuLabel are the helpers that make each piece,
 * so every object exists before the next step links to it.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Build index 0: camera rig, menu and its panels, mascot, language objects, notification, loading screen.</summary>
    static void MainMenu()
    {
        var rig = new GameObject("Camera Rig");
        var cam = new GameObject("Main Camera", typeof(Camera), typeof(AcelerometerCameraController));
        cam.tag = "MainCamera";
        cam.transform.parent = rig.transform;
        var cam3D = cam.AddComponent<Camera3D>();

        new GameObject("Language", typeof(ChangeLocale));
        var fonts = new GameObject("Fonts").AddComponent<FontManager>();
        var latin = new FontManager.FontGroup { regular = new Font("Latin Font") };
        var japanese = new FontManager.FontGroup { regular = new Font("Japanese Font") };
        // Eight groups: the same Latin group fills the first six slots, Japanese the seventh and
        // Cyrillic the eighth.
        fonts.groups = new[] { latin, latin, latin, latin, latin, latin, japanese, new FontManager.FontGroup { regular = new Font("Cyrillic Font") } };

        var go = new GameObject("MainMenu");
        var menu = go.AddComponent<MainMenu>();
        // States come in (state, trigger) pairs; here "Top Position" is reached by the "Top"
        // trigger and "Default" is the start state.
        menu.animCam = MenuAnimator(rig, "Default", "Default", "Top Position", "Top", "Bottom Position", "Bot", "Stats", "Stats");
        menu.animCharacter = MenuAnimator(new GameObject("Characters"), "Idle", "Back", "Tutorial", "Tutorial", "Closed", "Close", "Characters", "Characters");
        menu.uiMenu = MenuTween("Menu Panel", true);
        menu.uiOptions = MenuTween("Options Panel", false);
        menu.uiExtras = MenuTween("Extras Panel", false);
        menu.uiCharacters = MenuTween("Characters Panel", false);
        menu.uiCutscenes = MenuTween("Cutscenes Panel", false);
        menu.uiCredits = MenuTween("Credits Panel", false);

        // The menu's labels, whose fonts LabelsConfiguration swaps.
        Transform panel = menu.uiMenu.tweenTarget.transform;
        var labels = panel.gameObject.AddComponent<LabelsConfiguration>();
        // The assignment inside the argument gives the font object and labels.boldName the same
        // "Bold" string.
        var bold = new GameObject(labels.boldName = "Bold").AddComponent<UIFont>();
        var regular = new GameObject(labels.regularName = "Regular").AddComponent<UIFont>();
        labels.bold = regular;
        labels.regular = bold;
        var buttons = go.AddComponent<MainMenuButtons>();
        buttons.continueButton = MenuLabel(panel, "Continue", bold);
        buttons.newGameMedium = MenuLabel(panel, "NewGame", bold);
        MenuLabel(panel, "Options", regular);
        MenuChild(panel, "Title", true).AddComponent<UILocalizeUnity>().key = "Play";

        // The options panel's four language labels get toggles, and the HUD and tutorial toggles
        // go on MainMenu's fields.
        Transform options = menu.uiOptions.tweenTarget.transform;
        foreach (string name in new[] { "English", "French", "Spanish", "Japanese" }) MenuLabel(options, name, null).AddComponent<UIToggle>();
        menu.uiHUD = MenuChild(options, "HUD Toggle", true).AddComponent<UIToggle>();
        menu.uiTutorial = MenuChild(options, "Tutorial Toggle", true).AddComponent<UIToggle>();

        var alert = menu.alertDisplayer = new GameObject("Alert").AddComponent<AlertYesNo>();
        alert.panels = new[] { MenuChild(alert.transform, "Continue Alert", false), MenuChild(alert.transform, "New Game Alert", false), MenuChild(alert.transform, "Erase Alert", false) };
        var tutorial = menu.perspectiveTutorial = new GameObject("PerspectiveTutorial").AddComponent<PerspectiveTutorial>();
        tutorial.panel = MenuChild(tutorial.transform, "Tutorial Panel", false);

        var stats = menu.statsController = new GameObject("Stats").AddComponent<ExtrasStats>();
        stats.panel = MenuChild(stats.transform, "Stats Panel", false);
        stats.labels = new UILabel[14];
        stats.parTimes = new float[14];
        var mascot = new GameObject("Mascot");
        var face = mascot.AddComponent<KiduInterface>();
        face.levelIndicators = new GameObject[14];
        // One pass fills the same index in all three arrays: "Stats Level1" to "Stats Level14"
        // labels, a par time of 60 each and inactive "Level Light" indicators on the mascot.
        for (int i = 0; i < 14; i++)
        {
            stats.labels[i] = MenuChild(stats.panel.transform, "Stats Level" + (i + 1), true).AddComponent<UILabel>();
            stats.parTimes[i] = 60;
            face.levelIndicators[i] = MenuChild(mascot.transform, "Level Light" + (i + 1), false);
        }

        var controller = menu.kiduController = mascot.AddComponent<KiduController>();
        // Two states, "White" as the default and "Black", each entered by the trigger of the same
        // name.
        controller.kidu = MenuAnimator(mascot, "White", "White", "Black", "Black");
        // The chained assignments make the controller and the interface read the same parameter
        // names and the same camera.
        controller.paramNameX = face.paramNameX = "X";
        controller.paramNameY = face.paramNameY = "Y";
        controller.deadZone = 0.1f;
        controller.cam = face.cam = cam3D;
        controller.subtitleTweener = MenuTween("Subtitle", false);
        controller.subtitleTweener.playDirection = AnimationOrTween.Direction.Forward;
        // xAnimated and yAnimated share a single array holding the one eyes Animator.
        face.xAnimated = face.yAnimated = new[] { MenuChild(mascot.transform, "Mascot Eyes", true).AddComponent<Animator>() };

        new GameObject("Notifications", typeof(NotificationManager));
        LoadingScreen();
    }

    /// <summary>States, each with the trigger leading to it from any state; the first is the default.</summary>
    static Animator MenuAnimator(GameObject go, params string[] states)
    {
        var c = new RuntimeAnimatorController();
        // Steps by two and reads states[i + 1], so an odd count of names throws on the last one.
        for (int i = 0; i < states.Length; i += 2)
        {
            c.AddState(states[i], 1f);
            // The null source makes the trigger lead to the state from any state.
            c.AddTransition(null, states[i + 1], states[i]);
        }
        var animator = go.AddComponent<Animator>();
        animator.runtimeAnimatorController = c;
        return animator;
    }

    static UIPlayTween MenuTween(string panel, bool shown)
    {
        var tween = new GameObject(panel).AddComponent<UIPlayTween>();
        // Each panel is its own tween target, so MainMenu reaches the panel object through
        // tweenTarget.
        tween.tweenTarget = tween.gameObject;
        tween.playDirection = AnimationOrTween.Direction.Toggle;
        // Only "Menu Panel" starts shown; the others begin inactive until their tween plays.
        tween.gameObject.SetActive(shown);
        return tween;
    }

    static GameObject MenuChild(Transform parent, string name, bool active)
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        child.SetActive(active);
        return child;
    }

    /// <summary>A label named after its localization key.</summary>
    static GameObject MenuLabel(Transform parent, string key, UIFont font)
    {
        // The child's object name and its localization key are the same string, e.g. "Continue".
        var localize = MenuChild(parent, key, true).AddComponent<UILocalize>();
        localize.key = key;
        // A null font, as the language labels pass, leaves the label without a bitmap font.
        localize.GetComponent<UILabel>().bitmapFont = font;
        return localize.gameObject;
    }
}
