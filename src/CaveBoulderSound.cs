/*
 * Plays a one-shot the first time the boulder's Rigidbody starts moving, then stays silent until a
 * respawn calls ReInit.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CaveBoulderSound : MonoBehaviour, IRespawn
{
    public AudioClip clip;
    private AudioSource source;
    private bool canPlaying;
    private Rigidbody rigid;

    void Awake()
    {
        canPlaying = true;
        rigid = GetComponent<Rigidbody>();
        source = GetComponent<AudioSource>();
        source.loop = false;

        Respawn.AddToRespawnList(this);
    }

    void Update()
    {
        if (!canPlaying)
            return;

        // Squared speed above 0.1 means roughly 0.32 units per second or faster.
        if (rigid.velocity.sqrMagnitude > 0.1f)
        {
            source.PlayOneShot(clip);
            canPlaying = false;
        }
    }

    public void ReInit()
    {
        // Cuts any sound still playing from the previous run before re-arming.
        source.Stop();
        canPlaying = true;
    }
}
