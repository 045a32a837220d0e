using UnityEngine;

/// <summary>
/// The level selector's close-up: plays the animator state named after the clicked level
/// ("Level{n}").
/// </summary>
public class LevelSelectorContinue : MonoBehaviour
{
    public Animator animator;

    public void OnButtonClicked(int level)
    {
        animator.Play("Level" + level);
    }
}
