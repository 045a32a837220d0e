/*
 * Plays GUI feedback by picking a random clip from the matching array. Each method does nothing
 * when its array is empty.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class GUISoundsController : MonoBehaviour {

    public AudioClip[] TreasureFoundClips;
    public AudioClip[] AllTreasureFoundClips;
    public AudioClip[] CountAwardsClips;

    private AudioSource source;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}

    public void PlayTreasureFoundSound()
    {
        // The length check keeps Random.Range(0, 0) from producing an index into an empty array.
        if(TreasureFoundClips.Length > 0)
        {
            source.PlayOneShot(TreasureFoundClips[Random.Range(0, TreasureFoundClips.Length)]);
        }
    }

    public void PlayAllTreasureFoundSound()
    {
        if (AllTreasureFoundClips.Length > 0)
        {
            source.PlayOneShot(AllTreasureFoundClips[Random.Range(0, AllTreasureFoundClips.Length)]);
        }
    }

    public void PlayPrizeSound()
    {
        if(CountAwardsClips.Length > 0)
        {
            // At half volume, for this one-shot only.
            source.PlayOneShot(CountAwardsClips[Random.Range(0, CountAwardsClips.Length)], 0.5f);           
        }
    }
}
