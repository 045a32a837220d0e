/*
 * Runs the scene's loading overlay through a static instance that is found lazily. LoadLevel
 * spawns the InterScene loader from Resources with the target, shows the close panel and tells
 * listeners the load has started. Animator callbacks from LoadingScreenBehaviour later call
 * OnHide, which loads the scene, and OnStop, which hides the open panel and reports the end of
 * loading. The loading flag blocks a second request on the same instance.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    static LoadingScreen _instance;
    public static bool hasLoaded = false;

    string levelName = string.Empty;
    /// <summary>
    /// -100 means no index target, which tells OnHide to use levelName.
    /// </summary>
    int levelNumber = -100;

    public GameObject openPanel;
    public GameObject closePanel;

    AsyncOperation async;

    public static LoadingScreen instance
    {
        get
        {
            if (_instance == null)
            {
                // After null is assigned, the next read searches the open scenes again.
                _instance = FindObjectOfType<LoadingScreen>();
            }

            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    bool nextFrame;
    bool showingAds;
    bool loading;    

    List<ILoadingScreen> listeners = new List<ILoadingScreen>();

    void Awake()
    {
        // A newer LoadingScreen takes over the static instance, and hasLoaded resets for the new
        // scene.
        if (_instance != null)
        {
            Destroy(_instance);
        }

        _instance = this;
        hasLoaded = false;
    }

    public void LoadLevel(string level)
    {
        if (loading)
        {
            return;
        }

        // The prefab must carry an InterScene. Its target is set right after its Awake has run and
        // before any scene loads.
        InterScene interScene = Instantiate(Resources.Load<GameObject>("Inter Scene Loader")).GetComponent<InterScene>();
        interScene.name = level;
        interScene.useName = true;

        levelName = level;

        LoadLevel();
    }

    public void LoadLevel(int levelIndex)
    {
        if (loading)
        {
            return;
        }

        InterScene interScene = Instantiate(Resources.Load<GameObject>("Inter Scene Loader")).GetComponent<InterScene>();
        interScene.index = levelIndex;

        levelNumber = levelIndex;
        LoadLevel();
    }

    void LoadLevel()
    {
        closePanel.SetActive(true);

        loading = true;

        for (int i = 0; i < listeners.Count; i++)
        {
            if (listeners[i] != null)
            {
                listeners[i].OnLoadStart();
            }
            else
            {
                // Null entries are removed in place. i steps back so the entry shifted into slot i
                // is not skipped.
                listeners.RemoveAt(i);
                i--;
            }
        }
    }

    public void OnStop()
    {
        openPanel.SetActive(false);

        hasLoaded = true;

        OnLoadEnd();
    }

    public void OnLoadEnd()
    {
        for (int i = 0; i < listeners.Count; i++)
        {
            if (listeners[i] != null)
            {
                listeners[i].OnLoadEnd();
            }
            else
            {
                listeners.RemoveAt(i);
                i--;
            }
        }
    }

    public void OnHide()
    { 
        if (levelNumber == -100)
        {
            Scene current = SceneManager.GetActiveScene();
            // A target that is already active reloads directly; otherwise the load goes through
            // "InterScene", where the loader takes over.
            if (current.name.Equals(levelName))
            {
                SceneManager.LoadSceneAsync(levelName);
            }
            else
            {
                SceneManager.LoadSceneAsync("InterScene");
            }

            
        }
        else
        {
            if (SceneManager.GetActiveScene().buildIndex == levelNumber)
            {
                SceneManager.LoadSceneAsync(levelNumber);
            }
            else
            {
                SceneManager.LoadSceneAsync("InterScene");
            }
        }
    }

    public static void AddLoadingScreenListener(ILoadingScreen listener)
    {
        // Does nothing when no LoadingScreen can be found.
        if (instance && instance.listeners != null)
        {
            instance.listeners.Add(listener);
        }
    }
}
