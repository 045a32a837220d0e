using System;
using UnityEngine;

/// <summary>
/// The host's part of the scenes: the build list in the code's order, each scene a short method that builds the
/// objects the scene would hold with their fields set, and the loader prefab.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        StandIn.RegisterScene("MainMenu", MainMenu);
        StandIn.RegisterScene("InterScene", InterScene);
        for (int i = 1; i <= 14; i++) StandIn.RegisterScene("Level" + i, Level);
        StandIn.RegisterScene("LevelSelector", LevelSelector);
        StandIn.RegisterScene("Credits", Cutscene);
        for (int i = 1; i <= 5; i++) StandIn.RegisterScene("Cut" + i, Cutscene);
        StandIn.RegisterScene("Intro", Intro);
        StandIn.RegisterScene("Extras", Extras);
        StandIn.RegisterScene("TestIAP", PurchaseTest);
        InterSceneLoader();
    }

    /// <summary>
    /// A LoadingScreen with its two panels: the open panel plays its cubes to "Rotating Cubes Stop" on arrival, the
    /// close panel (shown by a load) plays "Rotating Cubes" and leaves it, which starts the switch.
    /// </summary>
    public static LoadingScreen LoadingScreen()
    {
        var screen = new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
        screen.openPanel = Panel("Open Panel", screen.transform, "Rotating Cubes Open", "Rotating Cubes Stop");
        screen.closePanel = Panel("Close Panel", screen.transform, "Rotating Cubes", "Rotating Cubes End");
        screen.closePanel.SetActive(false);
        return screen;
    }

    static GameObject Panel(string name, Transform parent, string first, string then)
    {
        var panel = new GameObject(name);
        panel.transform.parent = parent;
        var controller = new RuntimeAnimatorController();
        controller.AddState(first, 1f, then);
        controller.AddState(then, 1f);
        controller.AddBehaviour(ScriptableObject.CreateInstance<LoadingScreenBehaviour>());
        panel.AddComponent<Animator>().runtimeAnimatorController = controller;
        return panel;
    }
}
