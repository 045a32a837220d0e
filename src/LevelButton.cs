/*
 * A level-select button. It unlocks when this level or the one before has a saved time. Levels
 * above 2 need the ad check or a purchase. A saved game of this level is offered through a yes/no
 * alert. The load itself goes to LoadingScreen a second after the close-up is told.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour, IAlertYesNo
{
    public int levelNameNumber;
    public string levelName;
    public bool enabledByDefault;
    public bool useLevelName;

    public bool disabledByDefault;

    public AlertYesNo alert;

    public LevelSelectorContinue closeUp;

    #region MonoBehaviour methods
    void Start()
    {
        if (enabledByDefault)
        {
            return;
        }

        if (disabledByDefault)
        {
            enabled = false;
        }
        else if (GlobalConfig.GetFloat("Level" + levelNameNumber + "T", float.MinValue) == float.MinValue && GlobalConfig.GetFloat("Level" + (levelNameNumber - 1) + "T", float.MinValue) == float.MinValue)
        {
            enabled = false;
        }
    }
    #endregion

    #region Public methods
    public bool Click()
    {
        if (!enabled)
        {
            return false;
        }

        if(levelNameNumber <= 2 || AdManager.CanEnterLevel(levelNameNumber) || BuyGame.instance.WasPurchased())
        {
            OnClickAction();
            return true;
        } 
        else
        {        
            // OnClickAction is handed to the buy screen as the callback to continue the same flow.
            UIBuyGame.instance.ShowBuyScreen(levelNameNumber, new EventDelegate(this, "OnClickAction"));
            return false;
        }
    }

    void OnClickAction()
    {
        GlobalConfig.SavedLevelData data = GlobalConfig.SavedLevel(levelNameNumber);

        // Either alert answer loads the level; the answers differ only in
        // GlobalConfig.continueLevel.
        if (data.level == levelNameNumber)
        {
            alert.ShowAlert(AlertYesNo.Alert.ContinueLevel, this, true);
        }
        else
        {
            LoadLevel();
        }
    }

    public void OnClickYes()
    {
        GlobalConfig.continueLevel = true;
        LoadLevel();
    }
    public void OnClickNo()
    {
        GlobalConfig.continueLevel = false;
        LoadLevel();
    }

    void LoadLevel()
    {
        if(closeUp)
        {
            closeUp.OnButtonClicked(levelNameNumber);
        }

        // The load starts one second after closeUp is notified.
        Invoke("WaitOneSecond", 1);
    }

    public void WaitOneSecond()
    {
        LoadingScreen.instance.LoadLevel(useLevelName ? levelName : ("Level" + levelNameNumber));
    }
    #endregion
}
