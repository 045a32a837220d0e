/*
 * Exercises the main menu's panels, alerts and saved options through the MainMenu component and
 * clicks on its buttons. Menu stores a time of 50 as "Level<n>T" for each given level, loads build
 * index 0 and runs one second before returning the menu. Callers reset first, so a second Menu
 * call in the same test keeps what the first one saved. Camera checks the current layer-0 state of
 * the menu's camera animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>The start's main menu, with a time stored for those levels, after a second of play.</summary>
    static MainMenu Menu(params int[] levels)
    {
        Scenes.Register();
        foreach (int level in levels) PlayerPrefs.SetFloat("Level" + level + "T", 50);
        SceneManager.LoadScene(0);
        // One second runs so the menu's opening steps are done before a test clicks.
        StandIn.Run(1);
        return Object.FindObjectOfType<MainMenu>();
    }

    static bool Shown(string name) => StandIn.Find(name).activeSelf;

    static bool Camera(MainMenu menu, string state) => menu.animCam.GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void OptionsSaveTheChangedToggleOnClose()
    {
        StandIn.Reset();
        Menu();
        Program.Execute("click MainMenu OpenOptions");
        StandIn.Run(2);
        Program.Execute("click \"HUD Toggle\" OnClick");
        Program.Execute("click MainMenu CloseOptions");
        // The toggle is saved only when the options close, which stores HUD as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("HUD"));
        // Loading the menu again without a reset shows the saved HUD off, while the tutorial
        // toggle keeps its default of on.
        MainMenu menu = Menu();
        menu.OpenOptions();
        Assert.False(menu.uiHUD.value);
        Assert.True(menu.uiTutorial.value);
    }

    [Fact]
    public void ExtrasAndStatsOpenAndClose()
    {
        StandIn.Reset();
        MainMenu menu = Menu(1);
        menu.OpenExtras();
        StandIn.Run(2);
        Assert.True(Shown("Extras Panel") && Camera(menu, "Bottom Position"));
        menu.OpenStats();
        StandIn.Frame();
        Assert.True(Shown("Stats Panel") && Camera(menu, "Stats"));
        // Level1 has a stored time of 50, shown as 50.0 followed by three counts; Level2 has no
        // time and shows "-".
        Assert.Equal("50.0  3/3  3/3  0/3", StandIn.Find("Stats Level1").GetComponent<UILabel>().text);
        Assert.Equal("-", StandIn.Find("Stats Level2").GetComponent<UILabel>().text);
        Program.Execute("click Stats CloseStats");
        Assert.False(Shown("Stats Panel"));
        // Closing stats returns the camera to the extras' bottom position, and closing extras
        // returns it to the top one.
        Assert.True(Camera(menu, "Bottom Position"));
        menu.CloseExtras();
        StandIn.Frame();
        Assert.True(Camera(menu, "Top Position"));
    }

    [Fact]
    public void NewGameAsksErasesTeachesAndPlays()
    {
        StandIn.Reset();
        Menu(1);
        Program.Execute("click MainMenu ShowCharacter");
        Assert.True(Shown("New Game Alert"));
        Program.Execute("click Alert OnYes");
        // Yes erases the stored times and hides the alert; the tutorial shows only after the two
        // seconds that follow.
        Assert.False(PlayerPrefs.HasKey("Level1T") || Shown("New Game Alert"));
        StandIn.Run(2);
        Assert.True(Shown("Tutorial Panel"));
        Program.Execute("click PerspectiveTutorial EndTutorial");
        StandIn.Run(3);
        // Ending the tutorial records it as shown and leads to the characters panel; Play with
        // Girl saves that model's enum value and loads the level selector.
        Assert.True(GlobalConfig.ShownPerspective() && Shown("Characters Panel") && !Shown("Tutorial Panel"));
        Program.Execute("click MainMenu Play Girl");
        StandIn.Run(8);
        Assert.Equal((int)ModelSelectorSystem.CharacterModel.Girl, PlayerPrefs.GetInt("SelectedModel"));
        Assert.Equal("LevelSelector", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NewGameWithoutProgressSkipsTheAlertAndTheShownTutorial()
    {
        StandIn.Reset();
        PlayerPrefs.SetInt("ShownPerspective", 1);
        // With no level times and the tutorial already marked shown, neither the alert nor the
        // tutorial appears.
        Menu().ShowCharacter();
        Assert.False(Shown("New Game Alert"));
        StandIn.Run(3);
        Assert.True(Shown("Characters Panel") && !Shown("Tutorial Panel"));
    }

    [Fact]
    public void ContinueLoadsTheFirstLevelWithoutATime()
    {
        StandIn.Reset();
        GlobalConfig.continueLevel = false;
        PlayerPrefs.SetInt("SavedLevel", 3);
        // Times exist for levels 1 and 2 and SavedLevel is 3; Continue sets continueLevel, and
        // Level3 is active after eight seconds.
        Menu(1, 2).Continue();
        Assert.True(GlobalConfig.continueLevel);
        StandIn.Run(8);
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EraseDataAsksThenClearsEveryKey()
    {
        StandIn.Reset();
        PlayerPrefs.SetString("language", "French");
        Menu(1);
        Program.Execute("click MainMenu EraseData");
        // No keeps the data; Yes clears every key, including the language saved before the menu
        // loaded.
        Program.Execute("click Alert OnNo");
        Assert.True(PlayerPrefs.HasKey("Level1T"));
        Program.Execute("click MainMenu EraseData");
        Assert.True(Shown("Erase Alert"));
        Program.Execute("click Alert OnYes");
        Assert.False(PlayerPrefs.HasKey("Level1T") || PlayerPrefs.HasKey("language") || Shown("Erase Alert"));
        // With nothing stored, the menu offers NewGame and hides Continue.
        Assert.True(Shown("NewGame") && !Shown("Continue"));
    }

    [Fact]
    public void CutsceneShowsForItsDurationThenTheMenuReturns()
    {
        StandIn.Reset();
        MainMenu menu = Menu();
        // The test pairs index 4 of the loader prefab's durations with Cut5.
        float duration = Resources.Load<GameObject>("Inter Scene Loader").GetComponent<InterScene>().cutSceneDuration[4];
        Program.Execute("click MainMenu ShowCutScene Cut5");
        // The menu stays hidden until 0.2 seconds before the duration ends and is back 0.1 seconds
        // after it.
        StandIn.Run(duration - 0.2f);
        Assert.False(Shown("MainMenu"));
        StandIn.Run(0.3f);
        Assert.True(Shown("MainMenu") && Camera(menu, "Bottom Position"));
    }

    [Fact]
    public void MascotFollowsTheTiltAndLevelsLight()
    {
        StandIn.Reset();
        Menu(1);
        // Only level 1 has a time, so only its light shows.
        Assert.True(Shown("Level Light1") && !Shown("Level Light2"));
        StandIn.Run(6);
        Assert.True(Shown("Subtitle"));
        // A positive x tilt raises the mascot's X parameter above 0.4 and hides the subtitle shown
        // earlier.
        Program.Execute("tilt 0.5 0 0");
        StandIn.Run(2);
        Assert.True(StandIn.Find("Mascot").GetComponent<Animator>().GetFloat("X") > 0.4f);
        Assert.False(Shown("Subtitle"));
    }
}
