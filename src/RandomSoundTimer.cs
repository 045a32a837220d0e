using UnityEngine;

/// <summary>
/// OnActivatorEnter plays one of clips, picked at random, on its AudioSource; OnActivatorRestart
/// stops it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class RandomSoundTimer : MonoBehaviour, IActivable
{
	public AudioClip[] clips;

	private AudioSource source;

	private void Awake()
	{
		source = GetComponent<AudioSource>();
	}

	public void OnActivatorEnter()
	{
		source.clip = clips[Random.Range(0, clips.Length)];
		source.Play();
	}

	public void OnActivatorRestart()
	{
		source.Stop();
	}
}
