/*
 * Runs the main menu through camera animator triggers and UI tweens. Opening options or extras
 * hides the character, moves the camera down and plays the panel after delayCameraCenter; closing
 * reverses this. A new game goes through an optional yes/no alert, then the perspective tutorial
 * unless it was already shown, then character selection; Play saves the chosen model and loads the
 * level selector. An extras cutscene loads additively while this scene's root objects are
 * deactivated and the LoadingScreen instance is set aside; StartUnload restores both. optionsOpen
 * and extrasOpen guard each open and close pair against repeated calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MMenu {

    public Animator animCharacter;
    public Animator animCam;

    public UIToggle uiHUD;
    public UIToggle uiTutorial;

    public float delayCameraCenter = 1;
    public float showCharactersTimer = 1;

    public PerspectiveTutorial perspectiveTutorial;

    AcelerometerCameraController camController;
    float startAngle;

    int topHash;
    int botHash;
    int statsHash;
    int defaultHash;

    GameObject[] thisSceneGOs;

    Scene cutscene;

    LoadingScreen loadingScreen;

    #region MonoBehaviour methods
    void Start()
    {
        // Needed because this Start hides MMenu's; the base sets instance and menuButtons.
        base.Start();

        topHash = Animator.StringToHash("Top");
        botHash = Animator.StringToHash("Bot");
        statsHash = Animator.StringToHash("Stats");
        defaultHash = Animator.StringToHash("Default");

        camController = Camera.main.GetComponent<AcelerometerCameraController>();
        // Kept so ReturnToMenu can undo the 30-degree limit set in ShowPerspectiveTutorial.
        startAngle = camController.MAX_ANGLE;
    }
    #endregion

    #region UI stuff
    public void Play(ModelSelectorSystem.CharacterModel selectedModel)
    {
        GlobalConfig.SaveSelectedModel((int)selectedModel);

        LoadingScreen.instance.LoadLevel("LevelSelector");
    }

    public void Continue()
    {
        // Finds the first level from 1 to 14 with no saved time; if all 14 have one, the loop
        // leaves 15. Example: times for levels 1 and 2 only give Level3.
        int levelNumber = 1;
        for (; levelNumber < 15; levelNumber++)
        {
            if (GlobalConfig.GetFloat("Level" + levelNumber + "T", float.MaxValue) == float.MaxValue)
            {
                break;
            }
        }

        GlobalConfig.SavedLevelData data = GlobalConfig.SavedLevel(levelNumber);

        // A saved game of that exact level is resumed instead of restarted.
        if (data.level == levelNumber)
        {
            GlobalConfig.continueLevel = true;
        }

        LoadingScreen.instance.LoadLevel("Level" + levelNumber);    
    }

    public void OnLoadScreenOpen()
    {
        animCam.SetTrigger(topHash);

        Invoke("PlayMenu", delayCameraCenter);
    }

    public void OnLoadScreenClose()
    {
    }

    public void ReturnToMenu()
    {
        // Repeated presses are ignored until NewGame clears backPressed.
        if (backPressed)
        {
            return;
        }
        backPressed = true;

        animCharacter.SetTrigger("Back");
        uiCharacters.Play(true);

        Invoke("OnLoadScreenOpen", 1);

        camController.MAX_ANGLE = startAngle;
    }

    public void ShowCharacter()
    {
        if (optionsOpen)
        {
            return;
        }

        // With newGameMedium inactive, the NewGame alert must be accepted first, and OnClickYes
        // then resets progress. Otherwise the new game starts at once.
        if (!menuButtons.newGameMedium.activeInHierarchy)
        {
            alertDisplayer.ShowAlert(AlertYesNo.Alert.NewGame, this, true);
        }
        else
        {
            NewGame();
        }
    }

    void ShowPerspectiveTutorial()
    {
        // The tilt stays narrowed through the tutorial and selection until ReturnToMenu restores
        // startAngle.
        camController.MAX_ANGLE = 30;
        // Otherwise the tutorial gets this menu, and OnTutorialEnd continues on to ShowCharacters.
        if (GlobalConfig.ShownPerspective())
        {
            ShowCharacters();
        }
        else
        {
            perspectiveTutorial.StartTutorial(this);
            animCharacter.SetTrigger("Tutorial");
        }
    }

    public override void OnTutorialEnd()
    {
        animCharacter.SetTrigger("Close");
        Invoke("ShowCharacters", showCharactersTimer);
    }

    void ShowCharacters()
    {
        perspectiveTutorial.HideTutorial();
        animCharacter.SetTrigger("Characters");

        Invoke("PlayCharacters", 1.5f);
    }

    public void EraseData()
    {
        alertDisplayer.ShowAlert(AlertYesNo.Alert.DeleteData, this, true);
        uiOptions.Play(true);
    }

    public void OpenOptions()
    {
        if (optionsOpen)
        {
            return;
        }

        kiduController.Hide();

        animCam.SetTrigger(botHash);

        optionsOpen = true;

        uiMenu.Play(true);
        Invoke("PlayOptions", delayCameraCenter);

        // Toggles load from GlobalConfig on open and are saved back in CloseOptions.
        uiTutorial.value = GlobalConfig.Tutorial();
        uiHUD.value = GlobalConfig.HUD();
    }

    public void CloseOptions()
    {
        if (!optionsOpen)
        {
            return;
        }

        kiduController.Show();

        animCam.SetTrigger(topHash);

        optionsOpen = false;

        uiOptions.Play(true);
        Invoke("PlayMenu", delayCameraCenter);

        GlobalConfig.Save(uiTutorial.value, uiHUD.value);
    }

    public void OpenExtras()
    {
        if(extrasOpen)
        {
            return;
        }

        kiduController.Hide();

        animCam.SetTrigger(botHash);

        extrasOpen = true;

        uiMenu.Play(true);
        Invoke("PlayExtras", delayCameraCenter);
    }

    public void CloseExtras()
    {
        if (!extrasOpen)
        {
            return;
        }

        kiduController.Show();

        animCam.SetTrigger(topHash);

        extrasOpen = false;

        uiExtras.Play(true);
        Invoke("PlayMenu", delayCameraCenter);
    }

    public void OpenStats()
    {
        // Stats open only from extras. Clearing extrasOpen makes CloseExtras a no-op until
        // CloseStats sets it again.
        if (!extrasOpen)
        {
            return;
        }

        animCam.SetTrigger(statsHash);

        extrasOpen = false;

        uiExtras.Play(true);
        statsController.OpenStats(0);
    }

    public override void CloseStats()
    {
        if (extrasOpen)
        {
            return;
        }
        animCam.SetTrigger(botHash);

        extrasOpen = true;

        Invoke("PlayExtras", delayCameraCenter);

    }

    public void ShowCutscenes()
    {
        if (!extrasOpen)
        {
            return;
        }

        uiExtras.Play(true);
        uiCutscenes.Play(true);
    }

    public void ShowCutScene(string name)
    {
        // A non-null root list means a cutscene is showing, so calls are ignored until StartUnload
        // clears it.
        if(thisSceneGOs != null)
        {
            return;
        }

        Scene current = SceneManager.GetActiveScene();
        // Captured before the additive load, so the list holds only this scene's roots.
        thisSceneGOs = current.GetRootGameObjects();

        loadingScreen = LoadingScreen.instance;
        // The instance is parked here and restored in StartUnload. In between, reads of
        // LoadingScreen.instance search the scenes again.
        LoadingScreen.instance = null;

        SceneManager.sceneLoaded += CutSceneLoaded;
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }

    void CutSceneLoaded(Scene s, LoadSceneMode m)
    {
        // Unsubscribing first makes this handler run for the cutscene load only.
        SceneManager.sceneLoaded -= CutSceneLoaded;

        GameObject prefab = Resources.Load<GameObject>("Inter Scene Loader");
        InterScene load = prefab.GetComponent<InterScene>();

        // The duration comes from the loader prefab, indexed by build index minus 18. The cutscene
        // unloads by itself when the time is up.
        float duration = load.cutSceneDuration[s.buildIndex - 18];
        Invoke("StartUnload", duration);

        cutscene = s;

        for(int i = 0; i < thisSceneGOs.Length; i++)
        {
            // With this scene's roots inactive, only the cutscene stays visible.
            thisSceneGOs[i].SetActive(false);
        }

        LoadingScreen.instance.openPanel.SetActive(false);

        Invoke("PlayCutscene", 0.016666668f);// 60 FPS
    }

    void PlayCutscene()
    {
        // Only Animators on the cutscene's root objects are enabled; those on children are left as
        // they are.
        GameObject[] gos = cutscene.GetRootGameObjects();

        foreach(GameObject g in gos)
        {
            Animator anim = g.GetComponent<Animator>();

            if(anim != null)
            {
                anim.enabled = true;
            }
        }
    }

    protected override void StartUnload()
    {
        // Also drops the pending duration timer when the cutscene ends early through
        // MMenu.SkipCutscene.
        CancelInvoke();
        SceneManager.UnloadSceneAsync(cutscene);

        for (int i = 0; i < thisSceneGOs.Length; i++)
        {
            // The null check covers roots destroyed while the cutscene ran.
            if (thisSceneGOs[i] != null)
            {
                thisSceneGOs[i].SetActive(true);
            }
        }

        thisSceneGOs = null;

        LoadingScreen.instance = loadingScreen;

        // The camera jumps straight to "Bottom Position", and the character is reset through
        // ResetAnim.
        animCam.Play("Bottom Position");
        kiduController.ResetAnim();
    }

    void PlayMenu()
    {
        uiMenu.Play(true);
    }

    void PlayOptions()
    {
        uiOptions.Play(true);
    }

    void PlayExtras()
    {
        uiExtras.Play(true);
    }

    void PlayCharacters()
    {
        uiCharacters.Play(true);
    }

    void NewGame()
    {
        backPressed = false;

        uiMenu.Play(true);
        animCharacter.SetTrigger("Close");

        animCam.SetTrigger(defaultHash);
        Invoke("ShowPerspectiveTutorial", showCharactersTimer);
    }

    public override void OnClickYes()
    {
        // alertPlayed tells which alert was answered. Both branches refresh menuButtons after
        // changing saved data.
        switch (alertDisplayer.alertPlayed)
        {
            case AlertYesNo.Alert.DeleteData:
                GlobalConfig.DeleteAll();
                menuButtons.CheckButtons();
                uiTutorial.value = GlobalConfig.Tutorial();
                uiHUD.value = GlobalConfig.HUD();
                // Plays the options tween again, as EraseData also did when it showed the alert.
                uiOptions.Play(true);
                break;
            case AlertYesNo.Alert.NewGame:
                GlobalConfig.NewGame();
                menuButtons.CheckButtons();
                NewGame();
                break;
        }
    }

    public override void OnClickNo()
    {
        switch (alertDisplayer.alertPlayed)
        {
            case AlertYesNo.Alert.DeleteData:
                uiOptions.Play(true);
                break;
            // Declining a new game has no further effect.
            case AlertYesNo.Alert.NewGame:

                break;
        }
    }
    #endregion
}
