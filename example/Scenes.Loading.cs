using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of level selection and loading (InterScene, LevelSelector, Credits and the cutscenes, Intro), the
/// purchase test screen (TestIAP) and the "Inter Scene Loader" prefab.
/// </summary>
public static partial class Scenes
{
    /// <summary>The loader LoadingScreen instantiates: an InterScene with the durations of Cut1..Cut5.</summary>
    static void InterSceneLoader()
    {
        var loader = StandIn.CreatePrefab("Inter Scene Loader").AddComponent<InterScene>();
        loader.cutSceneDuration = new[] { 6f, 5f, 5f, 5f, 8f };
        loader.extraLoadTime = 1f;
    }

    static void InterScene()
    {
        LoadingScreen();
    }

    static void LevelSelector()
    {
        LoadingScreen();
        var alert = new GameObject("Alert").AddComponent<AlertYesNo>();
        alert.panels = new[] { SelectorPart("Continue Alert", alert.transform, false) };
        var closeUp = new GameObject("Close Up").AddComponent<LevelSelectorContinue>();
        var shots = new RuntimeAnimatorController();
        shots.AddState("Overview", 1f);
        for (int i = 1; i <= 14; i++) shots.AddState("Level" + i, 1f);
        closeUp.animator = closeUp.gameObject.AddComponent<Animator>();
        closeUp.animator.runtimeAnimatorController = shots;
        for (int i = 1; i <= 14; i++)
        {
            var button = new GameObject("Level" + i).AddComponent<LevelButton>();
            button.levelNameNumber = i;
            button.enabledByDefault = i <= 2;
            button.alert = alert;
            button.closeUp = closeUp;
        }

        // The buy screen hides itself in Awake; its own tween shows it again.
        var buy = new GameObject("UIBuyGame").AddComponent<UIBuyGame>();
        buy.buyScreen = buy.gameObject.AddComponent<UIPlayTween>();
        buy.purchaseMenu = SelectorPart("Purchase Menu", buy.transform, true).AddComponent<UIPlayTween>();
        buy.buttons = SelectorPart("Buttons", buy.purchaseMenu.transform, true).AddComponent<UIPlayTween>();
        buy.buyButton = SelectorPart("Buy", buy.buttons.transform, true).AddComponent<UIButton>();
        buy.restorePurchase = SelectorPart("Restore", buy.buttons.transform, true).AddComponent<UIButton>();
        buy.thanksForBuying = SelectorPart("Thanks", buy.transform, false).AddComponent<UIPlayTween>();
        buy.errorTryAgain = SelectorPart("Error", buy.transform, false).AddComponent<UIPlayTween>();
        buy.adButtonHolder = SelectorPart("Ad Button", buy.transform, true);
        new GameObject("BuyGame").AddComponent<BuyGame>();
    }

    /// <summary>Credits and Cut1..Cut5: the cutscene root (its Animator is enabled when the menu plays it).</summary>
    static void Cutscene()
    {
        var shot = new RuntimeAnimatorController();
        shot.AddState("Cutscene", 10f);
        var animator = new GameObject("Cutscene").AddComponent<Animator>();
        animator.runtimeAnimatorController = shot;
        animator.enabled = false;
        // SkipCutscene holds the switch for 2.77 s: the close panel's cubes play on past it.
        LoadingScreen().closePanel.GetComponent<Animator>().speed = 0.25f;
    }

    static void Intro()
    {
        var movie = new GameObject("Movie").AddComponent<PlayMovie>();
        movie.gameObject.AddComponent<RawImage>();
        movie.textures = new Texture[8];
        for (int i = 0; i < movie.textures.Length; i++) movie.textures[i] = new Texture2D(16, 9) { name = "Intro" + i.ToString("0000") };
        movie.stopAtFrame = 5;
        movie.loadingScreen = new GameObject("Loading Screen");
        movie.loadingScreen.SetActive(false);
    }

    /// <summary>TestIAP's scene: the purchase test screen, its three buttons and a text for each answer. Nothing wires
    /// the buttons: their methods are reached by a click on the TestIAP object.</summary>
    static void PurchaseTest()
    {
        var iap = new GameObject("TestIAP").AddComponent<TestIAP>();
        iap.initialize = SelectorPart("Initialize", iap.transform, true).AddComponent<Button>();
        iap.login = SelectorPart("Login", iap.transform, true).AddComponent<Button>();
        iap.purchase = SelectorPart("Purchase", iap.transform, true).AddComponent<Button>();
        Text[] texts = new[] { "On Init", "On Init Error", "On Login", "On Login Error", "On Purchase", "On Purchase Error" }
            .Select(name => SelectorPart(name, iap.transform, true).AddComponent<Text>()).ToArray();
        iap.onInit = texts[0];
        iap.onInitError = texts[1];
        iap.onLogin = texts[2];
        iap.onLoginError = texts[3];
        iap.onPurchase = texts[4];
        iap.onPurchaseError = texts[5];
    }

    static GameObject SelectorPart(string name, Transform parent, bool active)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }
}
