/*
 * Keeps a persistent loader object alive between scenes so a chosen level can be reached through
 * cutscenes. When the scene at build index 1 loads, it either starts a one-time cutscene tied to
 * the target or loads the target asynchronously. When a cutscene scene (build index above 17)
 * loads, Update times it and SkipCutscene loads "InterScene" again with cutSceneShown set, so the
 * second pass loads the level. Any other scene ends the sequence: the game is unpaused, the
 * sceneLoaded handler is removed and the loader is destroyed. Callers set the target through
 * index, or through name and useName, right after instantiating it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class InterScene : MonoBehaviour
{
    public static InterScene instance;

    /// <summary>
    /// Build index of the target, used when useName is false.
    /// </summary>
    public int index;
    public string name;
    public bool useName;
    public bool destroyOnAwake;

    /// <summary>
    /// Once set, the next arrival at build index 1 skips the cutscene checks and loads the target.
    /// </summary>
    bool cutSceneShown;

    AsyncOperation async;

    public float extraLoadTime = 5;

    /// <summary>
    /// Duration in seconds for each cutscene, indexed by build index minus 18. MainMenu reads the
    /// same array from the prefab.
    /// </summary>
    public float[] cutSceneDuration;
    int cutIndex;
    float cutSceneStart;

    #region MonoBehaviour methods
    void Awake()
    {
        // Update only runs while a cutscene is being timed, so it starts off.
        enabled = false;

        // Destroy only takes effect at the end of the frame, so Awake returns at once.
        if (destroyOnAwake)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;

        SceneManager.sceneLoaded += SceneLoaded;
        DontDestroyOnLoad(gameObject);
    }

    IEnumerator LoadGameScene(bool autoStart)
    {
        // Any delay at or below one 30 FPS frame is replaced by a wait of two end-of-frames.
        if (extraLoadTime <= 0.033333335f) //0.033333335 -> 30FPS
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }
        else
        {
            yield return new WaitForSeconds(extraLoadTime);
        }

        if (useName)
        {
            async = SceneManager.LoadSceneAsync(name);
        }
        else
        {
            async = SceneManager.LoadSceneAsync(index);
        }

        // With false, the loaded scene would stay inactive until allowSceneActivation is set;
        // SceneLoaded always passes true.
        async.allowSceneActivation = autoStart;
    }

    IEnumerator LoadCutScene(string cutScene)
    {
        // The cutscene loads by name after two end-of-frame waits, and its operation is not kept.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        SceneManager.LoadSceneAsync(cutScene);
    }

    void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == 1)
        {
            // Each cutscene flag defaults to true, so a cutscene plays only the first time its
            // target is reached. Returning early skips loading the level for now.
            if (!cutSceneShown)
            {
                if (useName)
                {                
                    switch (name)
                    {
                        case "Level1":
                            if (PlayerPrefsX.GetBool("Cut1", true))
                            {
                                PlayerPrefsX.SetBool("Cut1", false);
                                StartCoroutine(LoadCutScene("Cut1"));
                                return;
                            }
                            break;
                        case "Level6":
                            if (PlayerPrefsX.GetBool("Cut2", true))
                            {
                                PlayerPrefsX.SetBool("Cut2", false);
                                StartCoroutine(LoadCutScene("Cut2"));
                                return;
                            }
                            break;
                        case "Level10":
                            if (PlayerPrefsX.GetBool("Cut3", true))
                            {
                                PlayerPrefsX.SetBool("Cut3", false);
                                StartCoroutine(LoadCutScene("Cut3"));
                                return;
                            }
                            break;
                        case "Level14":
                            if (PlayerPrefsX.GetBool("Cut4", true))
                            {
                                PlayerPrefsX.SetBool("Cut4", false);
                                StartCoroutine(LoadCutScene("Cut4"));
                                return;
                            }
                            break;
                        case "Credits":
                            if (PlayerPrefsX.GetBool("Cut5", true))
                            {
                                PlayerPrefsX.SetBool("Cut5", false);
                                StartCoroutine(LoadCutScene("Cut5"));
                                return;
                            }
                            break;
                    }
                }
                else
                {
                    // The index branch mirrors the name branch; for example, index 7 triggers Cut2
                    // just as "Level6" does.
                    switch (index)
                    {
                        case 2:
                            if (PlayerPrefsX.GetBool("Cut1", true))
                            {
                                PlayerPrefsX.SetBool("Cut1", false);
                                StartCoroutine(LoadCutScene("Cut1"));
                                return;
                            }
                            break;
                        case 7:
                            if (PlayerPrefsX.GetBool("Cut2", true))
                            {
                                PlayerPrefsX.SetBool("Cut2", false);
                                StartCoroutine(LoadCutScene("Cut2"));
                                return;
                            }
                            break;
                        case 11:
                            if (PlayerPrefsX.GetBool("Cut3", true))
                            {
                                PlayerPrefsX.SetBool("Cut3", false);
                                StartCoroutine(LoadCutScene("Cut3"));
                                return;
                            }
                            break;
                        case 15:
                            if (PlayerPrefsX.GetBool("Cut4", true))
                            {
                                PlayerPrefsX.SetBool("Cut4", false);
                                StartCoroutine(LoadCutScene("Cut4"));
                                return;
                            }
                            break;
                        case 17:
                            if (PlayerPrefsX.GetBool("Cut5", true))
                            {
                                PlayerPrefsX.SetBool("Cut5", false);
                                StartCoroutine(LoadCutScene("Cut5"));
                                return;
                            }
                            break;
                    }
                }
            }

            // Reached when no cutscene is due, so the target now loads and activates as soon as it
            // is ready.
            cutSceneShown = true;

            StartCoroutine(LoadGameScene(true));
        }
        else if (scene.buildIndex > 17)
        {
            cutSceneStart = Time.time;
            // Example: build index 18 gives cutIndex 0, the first entry of cutSceneDuration.
            cutIndex = scene.buildIndex - 18;
            enabled = true;
        }
        else
        {
            // Unsubscribing before Destroy keeps the static sceneLoaded event from calling into a
            // destroyed object.
            GlobalConfig.paused = false;
            SceneManager.sceneLoaded -= SceneLoaded;
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // Time counts from the cutscene scene's load. When it reaches the entry for cutIndex, the
        // cutscene ends as if skipped.
        if (Time.time - cutSceneStart >= cutSceneDuration[cutIndex])
        {
            SkipCutscene();
        }
    }
    #endregion

    #region Public methods
    public void SkipCutscene()
    {
        // Shows the loading panel, stops the timer and preloads "InterScene" held inactive.
        // EnableAsync releases it after the Invoke delay.
        LoadingScreen.instance.closePanel.SetActive(true);
        enabled = false;
        Invoke("EnableAsync", 2.77f);
        // Set before the load, so arriving back at build index 1 goes straight to the target.
        cutSceneShown = true;

        async = SceneManager.LoadSceneAsync("InterScene");
        async.allowSceneActivation = false;
    }

    void EnableAsync()
    {
        async.allowSceneActivation = true;
    }

    [EditorButton]
    void DeleteKey()
    {
        ClearCutscenes();
    }

    public static void ClearCutscenes()
    {
        // Deleting the five flags makes every cutscene play again, since GetBool defaults to true.
        PlayerPrefs.DeleteKey("Cut1");
        PlayerPrefs.DeleteKey("Cut2");
        PlayerPrefs.DeleteKey("Cut3");
        PlayerPrefs.DeleteKey("Cut4");
        PlayerPrefs.DeleteKey("Cut5");
    }
    #endregion
}
