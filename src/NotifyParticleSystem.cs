/*
 * On the end notification, now or after delay, turns particle output on or off according to
 * emitParticles. In emiter mode the emission module is toggled around Stop and Play; otherwise
 * only Play or Stop is called. ReInit cancels a pending call and applies the opposite state, and
 * registers in the pre-respawn list only when respawnable is set.
 */
using UnityEngine;

public class NotifyParticleSystem : MonoBehaviour, INotify, IRespawn {
	
	public bool emiter;
	public bool emitParticles;
	public ParticleSystem[] particles;
	public float delay;
	public bool respawnable;
	
	/// <summary>
	/// A struct handle refreshed per system. Setting enabled on it changes that system's emission.
	/// </summary>
	private ParticleSystem.EmissionModule em;
	
	private void Awake()
	{
		if(respawnable)
		{
			Respawn.AddToPreRespawnList(this);
		}
	}
	
	#region INotify implementation
	
	public void OnEnd () {
		
		// Delays under 0.01 seconds emit immediately.
		if(delay < 0.01f)
		{
			Emit();
		}
		else
		{
			Invoke("Emit", delay);
		}
	}
	
	private void Emit()
	{
		if(emiter)
		{
			foreach(ParticleSystem p in particles)
			{

				em = p.emission;
				
				if(emitParticles)
				{
					// Emission is turned off around Stop and back on before Play, so the system
					// restarts with emission enabled.
					em.enabled = false;
					p.Stop();
					em.enabled = true;
					p.Play();
				}
				else
				{
					p.Stop();
					em.enabled = false;
				}

			}
		}
		else
		{
			foreach(ParticleSystem p in particles)
			{
				if(emitParticles)
				{
					p.Play();
				}
				else
				{
					p.Stop();
				}
			}
		}
	}
	
	#endregion
	
	#region IRespawn implementation
	
	public void ReInit () {
		CancelInvoke();
		
		if(emiter)
		{
			foreach(ParticleSystem p in particles)
			{
				em = p.emission;
				
				// The condition is inverted relative to Emit, so respawn undoes what the end
				// notification did.
				if(!emitParticles)
				{
					em.enabled = false;
					p.Stop();
					em.enabled = true;
					p.Play();
				}
				else
				{
					p.Stop();
					em.enabled = false;
				}
				
			}
		}
		else
		{
			foreach(ParticleSystem p in particles)
			{
				if(!emitParticles)
				{
					p.Play();
				}
				else
				{
					p.Stop();
				}
			}
		}
	}

	public void OnStart () {
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion
}
