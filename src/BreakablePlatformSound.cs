/*
 * Plays a break clip once when the sibling breakable platform reports it is broken, then waits for
 * a respawn to re-arm. Registration in the respawn list makes ReInit the only way checking
 * resumes.
 */
using UnityEngine;

public class BreakablePlatformSound : MonoBehaviour, IRespawn
{
    public AudioClip breakClip;
    private AudioSource source;
    private PlatformBreakableEvtalin platform;
    private bool canCheck;

    void Start()
    {
        Respawn.AddToRespawnList(this);

        // Searches from the parent downward, so the platform may be a sibling or deeper child; if
        // none is found, Update does nothing.
        platform = transform.parent.GetComponentInChildren<PlatformBreakableEvtalin>();
        source = GetComponent<AudioSource>();
        source.clip = breakClip;
        source.loop = false;
        canCheck = true;
    }

    void Update()
    {
        if (platform == null)
            return;

        if (!canCheck)
            return;

        // Plays once when the platform reports broken, then stops checking until a respawn.
        if (platform.isBreak)
        {
            if (!source.isPlaying)
            {
                source.Play();
            }
            // Cleared even when the source was already playing, so a long break state never
            // retriggers the clip.
            canCheck = false;
        }
    }

    public void ReInit()
    {
        // Called through IRespawn after a respawn so the next break is heard again.
        canCheck = true;
    }
}
