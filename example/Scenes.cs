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
    }

    static void MainMenu() { }
    static void InterScene() { }
    static void Level() { }
    static void LevelSelector() { }
    static void Cutscene() { }
    static void Intro() { }
    static void Extras() { }
}
