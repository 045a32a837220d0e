using UnityEngine;

/// <summary>
/// Holds the volume its Animator animates; LightingSound reads it when it plays.
/// </summary>
public class RaySoundAnimator : MonoBehaviour
{
    public float currentVolume = 1.0f;
}
