/*
 * Drives the main menu's localization through the saved preference, the UI culture and clicks on
 * the language toggle, then checks labels, the title's text and font, the saved choice and the
 * logged reminder. Each test calls StandIn.Reset and then Menu, which saves the language before
 * the scene loads so the start reads it.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    /// <summary>The start's main menu, with that language saved, after its first frame.</summary>
    static void Menu(string saved)
    {
        // Set before LoadScene so the menu's first frame already sees the saved choice.
        PlayerPrefs.SetString("language", saved);
        Scenes.Register();
        SceneManager.LoadScene(0);
        StandIn.Frame();
    }

    static string Label(string name) => StandIn.Find(name).GetComponent<UILabel>().text;

    static Text Title() => StandIn.Find("Title").GetComponent<Text>();

    [Fact]
    public void SavedLanguageShowsAndAToggleSwitchesAndSavesIt()
    {
        StandIn.Reset();
        Menu("French");
        Assert.Equal("Nouvelle partie", Label("NewGame"));
        Assert.Equal("Jouer", Title().text);
        // The toggle is clicked with the language as an argument; both the label and the title
        // must follow, and the choice is written back under the same "language" key.
        Program.Execute("click Language OnChangeLanguage Spanish");
        Assert.Equal("Nueva partida", Label("NewGame"));
        Assert.Equal("Jugar", Title().text);
        Assert.Equal("Spanish", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void UnsupportedSavedNameFallsBackAndFontsFollowTheLanguage()
    {
        StandIn.Reset();
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // With "english" saved in lower case the expected language is German, the language of this
        // culture, so the saved name does not match a supported one.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            Menu("english");
        }
        finally
        {
            // Restored in finally so a failing load cannot leave the culture changed for later
            // tests.
            CultureInfo.CurrentUICulture = culture;
        }
        Assert.Equal("German", Localization.language);
        // French and German share the Latin font while Japanese has its own; switching back to
        // French brings the Latin font back.
        Assert.Equal("Latin Font", Title().font.name);
        Program.Execute("click Language OnChangeLanguage Japanese");
        Assert.Equal("Japanese Font", Title().font.name);
        Assert.Equal("プレイ", Title().text);
        Program.Execute("click Language OnChangeLanguage French");
        Assert.Equal("Latin Font", Title().font.name);
    }

    [Fact]
    public void LabelsConfigurationRecordsAndSwapsFonts()
    {
        StandIn.Reset();
        Menu("English");
        Program.Execute("click \"Menu Panel\" GetLabels");
        Program.Execute("click \"Menu Panel\" ChangeFonts");
        Assert.Equal("Regular", StandIn.Find("Continue").GetComponent<UILabel>().bitmapFont.name);
        Assert.Equal("Bold", StandIn.Find("Options").GetComponent<UILabel>().bitmapFont.name);
    }

    [Fact]
    public void NotificationSendsTheLocalizedReminder()
    {
        StandIn.Reset();
        TextWriter output = Console.Out;
        var log = new StringWriter();
        // Console output is captured only during the load, where the reminder call is expected to
        // be written.
        Console.SetOut(log);
        try
        {
            Menu("French");
        }
        finally
        {
            Console.SetOut(output);
        }
        Assert.Contains("Notifier.sendNotification(\"Votre aventure vous attend\", \"\", \"Reviens, il reste encore beaucoup à explorer !\", 10800)", log.ToString());
    }
}
