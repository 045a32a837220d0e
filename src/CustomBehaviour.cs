using UnityEngine;

/// <summary>
/// Base of the game's animator state behaviours, such as ClimbCharacterSoundBehaviour.
/// </summary>
public class CustomBehaviour : StateMachineBehaviour
{
}
