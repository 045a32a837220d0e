/*
 * Declares the contract for a climb sound handler, with one call for a climb step and one for the
 * jump off a climb.
 */
using UnityEngine;

public interface IClimbController 
{
    void PlayClimbSound();
    void PlayClimbJumpSound();
}
