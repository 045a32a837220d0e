/*
 * Checks how the level selector, the buy screen, the continue alert and the InterScene loader turn
 * clicks into scene loads. Selector stores a time of 50 under each record key and loads the
 * selector; only then does it listen for sceneLoaded, so the list holds just the loads each test
 * causes, in order. Every level goes through "InterScene" before its own scene or cutscene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    /// <summary>The start's level selector with those records stored; the list gets each scene loaded after it.</summary>
    static List<string> Selector(params string[] records)
    {
        StandIn.Reset();
        // A record key such as "Level2T" holds a level's time; 50 is just a nonzero time.
        foreach (string key in records) PlayerPrefs.SetFloat(key, 50);
        Scenes.Register();
        SceneManager.LoadScene("LevelSelector");
        StandIn.Frame();
        var loads = new List<string>();
        // Subscribed after the frame so the selector's own load is not recorded.
        SceneManager.sceneLoaded += (s, m) => loads.Add(s.name);
        return loads;
    }

    static LevelButton Button(int level) => StandIn.Find("Level" + level).GetComponent<LevelButton>();

    [Fact]
    public void LevelButtonsOpenByRecordsAndAskToContinue()
    {
        var loads = Selector("Level2T");
        PlayerPrefs.SetInt("SavedLevel", 2);
        // With only Level2 recorded, level 4 neither loads nor shows the buy screen, and level 3
        // shows the buy screen instead of loading.
        Assert.False(Button(4).Click());
        Assert.False(StandIn.Find("UIBuyGame").activeSelf);
        Program.Execute("click Level3 Click");
        Assert.True(StandIn.Find("UIBuyGame").activeSelf);
        UIBuyGame.instance.HideShowScreen();
        // Hiding the screen without a purchase loads nothing.
        StandIn.Run(4);
        Assert.Empty(loads);
        // Level 2 has a record and SavedLevel is 2, so the click asks whether to continue; yes
        // sets continueLevel and loads through InterScene.
        Assert.True(Button(2).Click());
        Assert.True(StandIn.Find("Continue Alert").activeSelf);
        Program.Execute("click Alert OnYes");
        StandIn.Run(4);
        Assert.True(GlobalConfig.continueLevel);
        Assert.Equal(new[] { "InterScene", "Level2" }, loads);
    }

    [Fact]
    public void PurchaseThroughTheBuyScreenRunsTheLevelAction()
    {
        var loads = Selector("Level2T");
        Button(3).Click();
        Program.Execute("click UIBuyGame BuyCompleteGame");
        // Buying before ShowPurchases shows the error panel; after it and an approved test
        // purchase, the thanks panel shows and the purchase is recorded.
        Assert.True(StandIn.Find("Error").activeSelf);
        UIBuyGame.instance.ShowPurchases();
        UnityPurchasing.ApproveNextPurchaseForTest();
        Program.Execute("click UIBuyGame BuyCompleteGame");
        Assert.True(StandIn.Find("Thanks").activeSelf);
        Assert.True(BuyGame.instance.WasPurchased());
        UIBuyGame.instance.HideShowScreen();
        // Closing the screen after the purchase runs the level action that was blocked, loading
        // Level3.
        StandIn.Run(5);
        Assert.Equal(new[] { "InterScene", "Level3" }, loads);
    }

    [Fact]
    public void Level1PlaysCut1OnceAndTheSkipGoesOn()
    {
        var loads = Selector();
        // A loader set to destroy itself on waking takes no part.
        var stray = new GameObject("Stray Loader");
        // The object is made inactive so destroyOnAwake is set before the component's Awake runs
        // on activation.
        stray.SetActive(false);
        stray.AddComponent<InterScene>().destroyOnAwake = true;
        stray.SetActive(true);
        Assert.NotSame(stray.GetComponent<InterScene>(), InterScene.instance);
        Button(1).Click();
        StandIn.Run(3);
        Assert.Equal(new[] { "InterScene", "Cut1" }, loads);
        // The clone of the loader prefab handles the skip, which loads Level1 after another
        // InterScene.
        Program.Execute("click \"Inter Scene Loader(Clone)\" SkipCutscene");
        StandIn.Run(5);
        Assert.Equal(new[] { "InterScene", "Cut1", "InterScene", "Level1" }, loads);
        SceneManager.LoadScene("LevelSelector");
        StandIn.Frame();
        loads.Clear();
        // The second visit to level 1 loads it directly, so Cut1 plays only once.
        Button(1).Click();
        StandIn.Run(4);
        Assert.Equal(new[] { "InterScene", "Level1" }, loads);
    }

    [Fact]
    public void ListenersSwitchMaterialsAndANotifyLoadsThroughItsTimedCutscene()
    {
        var loads = Selector();
        Material off = new Material((Shader)null), on = new Material((Shader)null);
        LoadingScreenListenerBehaviour listener = null;
        NotifyLoadScene notify = null;
        StandIn.Build(() =>
        {
            var go = new GameObject("Sign", typeof(MeshRenderer));
            listener = go.AddComponent<LoadingScreenListenerBehaviour>();
            listener.off = off;
            listener.on = on;
            notify = go.AddComponent<NotifyLoadScene>();
            notify.levelName = "Level6";
        });
        Renderer rend = listener.GetComponent<Renderer>();
        // The renderer starts with the off material and has the on one after 1.5 seconds; the
        // notify's OnEnd puts off back.
        Assert.Same(off, rend.sharedMaterial);
        StandIn.Run(1.5f);
        Assert.Same(on, rend.sharedMaterial);
        ((INotify)notify).OnEnd();
        Assert.Same(off, rend.sharedMaterial);
        // The notify's load goes through the Cut2 cutscene before Level6, and the 13 seconds cover
        // both.
        StandIn.Run(13);
        Assert.Equal(new[] { "InterScene", "Cut2", "InterScene", "Level6" }, loads);
    }

    [Fact]
    public void IntroStopsOnTheLoadingScreenThenReachesBuildIndex1()
    {
        StandIn.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Intro");
        StandIn.Run(1);
        Assert.True(StandIn.Find("Loading Screen").activeSelf);
        // After one second the loading screen shows while build index 23 is active; three seconds
        // later index 1 is.
        Assert.Equal(23, SceneManager.GetActiveScene().buildIndex);
        StandIn.Run(3);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TestIapInitializesIsRefusedLoginAndBuysNothing()
    {
        StandIn.Reset();
        Scenes.Register();
        SceneManager.LoadScene("TestIAP");
        StandIn.Frame();
        string Text(string name) => StandIn.Find(name).GetComponent<Text>().text;
        Program.Execute("click TestIAP InitializePurchasing");
        Assert.Equal("Initialized OK", Text("On Init"));
        Program.Execute("click TestIAP Login");
        Assert.Equal("Logging In...", Text("On Login"));
        // Login fails with a message, and the purchase leaves its text empty and the ZPlayerPrefs
        // key at 0.
        Assert.StartsWith("Log in failed: ", Text("On Login Error"));
        Program.Execute("click TestIAP BuyCompleteGame");
        Assert.Equal("", Text("On Purchase"));
        Assert.Equal(0, ZPlayerPrefs.GetInt(TestIAP.key, 0));
    }
}
