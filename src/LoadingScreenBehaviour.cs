using UnityEngine;

/// <summary>
/// Links the loading animation to LoadingScreen through animator state callbacks. Leaving "Rotating
/// Cubes" starts the scene change, and entering "Rotating Cubes Stop" ends the overlay.
/// </summary>
public class LoadingScreenBehaviour : StateMachineBehaviour
{
    /// <summary>
    /// Each flag lets its callback fire once per behaviour instance, even if the state repeats.
    /// </summary>
    bool exit;
    bool stop;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!exit)
        {
            if (stateInfo.IsName("Rotating Cubes"))
            {
                exit = true;

                if (LoadingScreen.instance != null)
                {
                    LoadingScreen.instance.OnHide();
                }
                else
                {
                    // With no LoadingScreen, the menu's static OnHide is called instead.
                    MMenu.OnHide();
                }
            }
        }       
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!stop)
        {
            if (stateInfo.IsName("Rotating Cubes Stop"))
            {
                stop = true;

                if (LoadingScreen.instance != null)
                {
                    LoadingScreen.instance.OnStop();
                }
            }
        }
    }
}
