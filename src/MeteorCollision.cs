using UnityEngine;

public class MeteorCollision : MonoBehaviour, IRespawn
{
    public MeteorSoundController SoundController;
    public bool isRespawn;

    private bool collided;

    void Awake()
    {
        collided = false;

        if(isRespawn)
            Respawn.AddToRespawnList(this);
    }

    /// <summary>
    /// Plays once per life, on the first trigger from the IGNOREALL layer. collided is set only
    /// when a controller is assigned.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (collided)
            return;
        else
            if (c.gameObject.layer == Layers.IGNOREALL)
            {
                if (SoundController)
                {
                    collided = true;
                    SoundController.PlayCollisionSound();
                }
            }
    }

    #region IRespawn implementation
    /// <summary>
    /// Runs only if Awake registered it, which needs isRespawn.
    /// </summary>
    public void ReInit()
    {
        collided = false;
    }
    #endregion
}
