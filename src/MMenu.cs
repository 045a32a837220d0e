using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Abstract base for menu controllers. The last menu to start is stored in a static field, so
/// static entry points such as SkipCutscene can reach it. Subclasses supply unloading, tutorial
/// end, stats closing and the yes/no alert answers.
/// </summary>
public abstract class MMenu : MonoBehaviour, IAlertYesNo
{
    protected static MMenu instance;

    public KiduController kiduController;

    public GameObject uiLoadSreen;
    public UIPlayTween uiMenu;
    public UIPlayTween uiOptions;
    public UIPlayTween uiExtras;
    public UIPlayTween uiCharacters;
    public UIPlayTween uiCutscenes;
    public UIPlayTween uiCredits;
    public ExtrasStats statsController;

    public AlertYesNo alertDisplayer;

    protected bool optionsOpen;
    protected bool extrasOpen;

    protected bool backPressed;

    protected MainMenuButtons menuButtons;

    #region MonoBehaviour methods
    /// <summary>
    /// Subclasses that declare their own Start must call base.Start, or instance and menuButtons
    /// stay unset.
    /// </summary>
    protected void Start()
    {
        instance = this;
        menuButtons = GetComponent<MainMenuButtons>();
    }
    #endregion

    #region Public methods
    public static void SkipCutscene()
    {
        // Needs a started menu, since instance is otherwise null.
        instance.StartUnload();
    }

    public static void OnHide()
    {
    }

    public abstract void OnTutorialEnd();

    protected abstract void StartUnload();

    public abstract void CloseStats();

    public abstract void OnClickYes();
    public abstract void OnClickNo();
    #endregion
}
