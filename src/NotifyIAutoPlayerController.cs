/*
 * On the end or the start notification, chosen by notifyOnEnd, waits delay seconds and then points
 * the player's AutoPlayerController in direction and starts or stops it. The controller is fetched
 * from PlayerDot.instance in Start.
 */
using UnityEngine;

public class NotifyIAutoPlayerController : MonoBehaviour, INotify {

	public float direction = 1.0f;
	public float delay;
	public bool startAutoController = true;
	private AutoPlayerController controller;
	public bool notifyOnEnd = true;

	void Start()
	{
		controller = PlayerDot.instance.GetComponent<AutoPlayerController>();
	}

	#region INotify implementation

	public void OnEnd () {
		if(notifyOnEnd)
			Invoke("Activate", delay);
	}

	public void OnStart () {
		if(!notifyOnEnd)
			Invoke("Activate", delay);
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion

	private void Activate()
	{
		// The direction is written even when the controller is being deactivated.
		controller.dir = direction;
		
		if(startAutoController)
		   controller.Activate();
		else
			controller.Deactivate();
	}

}
