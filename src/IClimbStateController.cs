/*
 * Declares a single climb-sound call that takes a lerp time argument.
 */
using UnityEngine;

public interface IClimbStateController 
{
    void PlayClimbSound(float lerpTime);
}
