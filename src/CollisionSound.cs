/*
 * Plays collision audio on request, either as a single random one-shot or as a random looping
 * clip. The soundPlaying flag blocks repeats until ReInit clears it on respawn.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CollisionSound : MonoBehaviour, IRespawn {

    private AudioSource source;
    private bool soundPlaying;
    public AudioClip[] clips;
    public bool JustOneTime;

    public bool respawn = true;

    public bool canReactivate;

	// Use this for initialization
	void Awake () {

        // Registration happens only when respawn is set; otherwise ReInit is never called and the
        // flag is never cleared by a respawn.
        if (respawn)
            Respawn.AddToRespawnList(this);

        soundPlaying = false;

        source = GetComponent<AudioSource>();
        source.loop = false;
        source.playOnAwake = false;
    }

    public void PlaySound()
    {
        if (clips.Length > 0 && !soundPlaying)
        {
            soundPlaying = true;

            // One-shot mode keeps soundPlaying true unless canReactivate is set, so without it the
            // sound plays once per life.
            if (JustOneTime)
            {
                source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
                
                if(canReactivate)
                {
                    soundPlaying = false;
                }
            }
            else
            {
                // Loop mode keeps playing until StopSound or ReInit.
                source.loop = true;
                source.clip = clips[Random.Range(0, clips.Length)];
                source.Play();
            }
        }
    }

    public void StopSound()
    {
        // StopSound leaves soundPlaying set, so a later PlaySound stays silent until ReInit.
        if (source.isPlaying)
        {
            source.Stop();
        }
    }

    public void ReInit()
    {
        source.Stop();
        soundPlaying = false;
    }
}
