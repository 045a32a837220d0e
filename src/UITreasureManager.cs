using UnityEngine;

/// <summary>
/// The treasure panel and its back button, read by the UITreasureInitializers below it.
/// </summary>
public class UITreasureManager : MonoBehaviour
{
    public CanvasGroup TreasureCanvasGroup;
    public GameObject ButtonBackToYourHome;
}
