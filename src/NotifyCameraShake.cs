/*
 * Starts a camera shake with the given duration and intensity on the start or the end
 * notification, chosen by onEnd. The shake is always scheduled through Invoke, even when delay is
 * zero. Respawn cancels any pending shake.
 */
using UnityEngine;

public class NotifyCameraShake : MonoBehaviour, INotify, IRespawn {

	public bool onEnd;
	public float duration;
	public float intensity;
	public float delay;

	private void Awake()
	{
	
		Respawn.AddToRespawnList(this, 0);
	}

	private void Activate()
	{
		CameraShake.Shake(duration, intensity);
	}

	#region INotify implementation

	public void OnStart () {
		if(!onEnd)
		{
			Invoke ("Activate", delay);
		}
	}

	public void OnEnd () {
		if(onEnd)
		{
			Invoke ("Activate", delay);
		}
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion

	#region IRespawn implementation

	public void ReInit () {
		CancelInvoke();
	}

	#endregion
}
