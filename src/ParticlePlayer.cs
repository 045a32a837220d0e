/*
 * Plays or stops every particle system in the particles array, calling each element in order.
 */
using UnityEngine;

public class ParticlePlayer : MonoBehaviour {

    public ParticleSystem[] particles;

	[EditorButton]
	public void Play () {
		for(int i = 0; i < particles.Length; i++) {
            particles[i].Play();
        }
	}

    [EditorButton]
    public void Stop()
    {
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Stop();
        }
    }
}
