using UnityEngine;

/// <summary>
/// Yes/No question panels, one per Alert. The panel's Yes and No buttons call OnYes and OnNo, which
/// hide it and pass the answer to the listener that asked.
/// </summary>
public class AlertYesNo : MonoBehaviour
{
    public enum Alert { ContinueLevel, NewGame, DeleteData }

    /// <summary>
    /// Panels indexed by Alert.
    /// </summary>
    public GameObject[] panels;

    public Alert alertPlayed;

    IAlertYesNo listener;

    #region Public methods
    public void ShowAlert(Alert alert, IAlertYesNo listener, bool show)
    {
        alertPlayed = alert;
        this.listener = listener;

        panels[(int)alert].SetActive(show);
    }

    public void OnYes()
    {
        panels[(int)alertPlayed].SetActive(false);
        listener.OnClickYes();
    }

    public void OnNo()
    {
        panels[(int)alertPlayed].SetActive(false);
        listener.OnClickNo();
    }
    #endregion
}
