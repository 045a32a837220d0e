/*
 * Sets the near clip plane of every listed camera to nearPlane, on the end or the start
 * notification as chosen by notifyOnEnd.
 */
using UnityEngine;

public class NotifyCameraNearPlane : MonoBehaviour, INotify {

	public Camera[] cameras;

	public float delay;
	public float nearPlane;
	public bool notifyOnEnd = true;

	private void Activate()
	{
		foreach(Camera cam in cameras)
		{
			cam.nearClipPlane = nearPlane;
		}
	}
	
	#region INotify implementation

	public void OnEnd () {
		if(notifyOnEnd)
		{
			// Delays of 0.017 seconds or less apply now. Nothing cancels earlier calls, so
			// repeated notifications each schedule their own.
			if(delay > 0.017f)
				Invoke("Activate", delay);
			else
				Activate();
		}
	}

	public void OnStart () {
		if(!notifyOnEnd)
		{
			if(delay > 0.017f)
				Invoke("Activate", delay);
			else
				Activate();
		}
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion
}
