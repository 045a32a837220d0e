using UnityEngine;

/// <summary>
/// A game button; currentButton is the object that shows it and holds its sound.
/// </summary>
public class UIGameButton : MonoBehaviour
{
    public GameObject currentButton;
}
