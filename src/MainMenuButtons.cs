using UnityEngine;

/// <summary>
/// Shows Continue when a level has a stored time, and the centred New game button when none has.
/// </summary>
public class MainMenuButtons : MonoBehaviour
{
    public GameObject newGameMedium;
    public GameObject continueButton;

    void Start()
    {
        CheckButtons();
    }

    public void CheckButtons()
    {
        bool progress = false;
        for (int i = 1; i < 15; i++)
        {
            if (GlobalConfig.HasKey("Level" + i + "T"))
            {
                progress = true;
                break;
            }
        }

        continueButton.SetActive(progress);
        newGameMedium.SetActive(!progress);
    }
}
