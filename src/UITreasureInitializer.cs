/*
 * Each time this object is enabled, it shows and sounds the back-to-home button when the parent
 * treasure canvas group is interactable, and hides it otherwise.
 */
using UnityEngine;

public class UITreasureInitializer : MonoBehaviour 
{

	// Use this for initialization
	void OnEnable () 
    {
        // Searches this object and its ancestors; with no manager found, nothing changes.
        UITreasureManager uimanager = GetComponentInParent<UITreasureManager>();
        if(uimanager)
        {
            if(uimanager.TreasureCanvasGroup.interactable)
            {
                uimanager.ButtonBackToYourHome.SetActive(true);
                // The sound comes from the AudioSource on the button's currentButton object, not
                // on the button itself.
                uimanager.ButtonBackToYourHome.GetComponent<UIGameButton>().currentButton.GetComponent<AudioSource>().Play();
            }
            else
            {
                uimanager.ButtonBackToYourHome.SetActive(false);
            }
        }
	}
}
