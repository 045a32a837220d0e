/*
 * Keeps a particle system moving while the game is almost frozen: when timeScale drops below 0.01
 * and emission is on, Update steps it by unscaled time.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class UnscaledTimeParticle : MonoBehaviour
{
  ParticleSystem particleSystem;
  ParticleSystem.EmissionModule em;
  
  void Awake()
  {
    particleSystem = GetComponent<ParticleSystem>();
    em = particleSystem.emission;
  }

  void Update()
  {
    if(Time.timeScale < 0.01f && em.enabled)
    {
      particleSystem.Simulate(Time.unscaledDeltaTime, true, false);

    }
  }
}
