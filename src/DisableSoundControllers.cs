/*
 * Deactivates every listed GameObject when the main character enters this trigger. Nothing here
 * reactivates them.
 */
using UnityEngine;

public class DisableSoundControllers : MonoBehaviour 
{
    public GameObject[] controllersToDisable;

    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.layer == (int)GameLayers.MainCharacter)
        {
            foreach(GameObject go in controllersToDisable)
            {
                go.SetActive(false);
            }
        }
    }
}
