/*
 * Plays a set of particle systems and an optional sound on the start notification. The component
 * stays enabled while any system is playing, and Update turns it off once all have stopped.
 * enabled therefore works as a busy flag that makes OnStart ignore repeats.
 */
using UnityEngine;

public class NotifyParticle : MonoBehaviour, INotify {

	public ParticleSystem[] particles;
	public ParticleSound SoundController;

	private void Reset()
	{
		// needed for avoid bad behaviour. In EmittNotifyAndSound controll the component
		enabled = false;
	}

	private void Awake()
	{
		// Begins idle, with every system stopped.
		enabled = false;
		foreach(ParticleSystem p in particles)
			p.Stop();
	}
	
	private void Update()
	{
		bool p = false;
		
		foreach(ParticleSystem pS in particles)
		{
			p |= pS.isPlaying;
		}
		
		// Once every system has stopped, Update no longer runs, and the next OnStart is accepted.
		enabled = p;
	}
	
	#region INotify implementation

	public void OnStart () {
		if(enabled) // do nothing if enabled
			return;

		foreach(ParticleSystem ps in particles)
		{
			// enabled is set inside the loop, so an empty particles array leaves it false but the
			// sound still plays.
			enabled = true;
			
			if(ps.isStopped)
				ps.Play();
		}

		if(SoundController)
		{
			SoundController.PlaySound();
		}
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnEnd () {

	}

	public void OnExit () {
	}

	#endregion
}
