/*
 * Relays the main character entering this box trigger to the assigned BranchSound so it plays its
 * clip; other layers are ignored.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class BranchSoundTrigger : MonoBehaviour 
{
    public BranchSound soundController;

    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.layer == (int)GameLayers.MainCharacter)
        {
            soundController.PlaySound();
        }
    }
}
