using UnityEngine;

/// <summary>
/// The tilt tutorial shown before the first character selection. Its close button calls EndTutorial.
/// </summary>
public class PerspectiveTutorial : MonoBehaviour
{
    public GameObject panel;

    MMenu menu;

    public void StartTutorial(MMenu menu)
    {
        this.menu = menu;
        panel.SetActive(true);
    }

    /// <summary>
    /// Records the tutorial as shown and lets the menu go on; the menu hides it afterwards.
    /// </summary>
    public void EndTutorial()
    {
        GlobalConfig.SetShownPerspective();
        menu.OnTutorialEnd();
    }

    public void HideTutorial()
    {
        panel.SetActive(false);
    }
}
