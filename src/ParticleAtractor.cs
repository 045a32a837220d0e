/*
 * Each frame, pulls every live particle of pSystem 20% of the way toward this object by reading,
 * moving and writing back the particle buffer.
 */
using UnityEngine;

public class ParticleAtractor : MonoBehaviour
{
	public ParticleSystem pSystem;

	ParticleSystem.Particle[] particles;

	void Update()
	{
		if (particles == null)
			particles = new ParticleSystem.Particle[pSystem.main.maxParticles];

		int amt = pSystem.GetParticles(particles);

		for (int i = 0; i < amt; i++)
		{
			particles[i].position = Vector3.Lerp(particles[i].position, transform.position, 0.2f);
		}

		pSystem.SetParticles(particles, amt);
	}
}
