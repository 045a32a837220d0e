/*
 * On the end or the start notification, chosen by the flags, waits delay seconds and then sets
 * each Platform active to activate. Respawn, registered at priority 10 when respawnable is set,
 * cancels a pending call and restores the opposite state if a notification was received.
 * activateOnAwake puts the platforms in that opposite state at load.
 */
using UnityEngine;

public class NotifyPlatform : MonoBehaviour, INotify, IRespawn {

	public Platform[] platforms;
	public float delay;
	public bool activate;
	public bool notifyOnEnd = true, notifyOnStart = false;
	public bool respawnable;
	/// <summary>
	/// Set when the call is scheduled rather than when it runs, so respawn restores the platforms
	/// even if the delayed call never fired.
	/// </summary>
	private bool activated;
	public bool activateOnAwake;

	private void Awake()
	{
		if(respawnable)
		{
			Respawn.AddToRespawnList(this, 10);
		}
		
		if(activateOnAwake)
		{
			foreach(Platform p in platforms)
			{
				p.SetActive(!activate);
			}
		}
	}
	
	private void Activate()
	{
		foreach(Platform p in platforms)
		{
			p.SetActive(activate);
		}
	}
	
	#region INotify implementation
	
	public void OnEnd () {
		if(notifyOnEnd)
		{
			activated = true;
			// Nothing cancels earlier calls, so each notification schedules its own Activate.
			Invoke ("Activate", delay);
		}
	}

	#endregion

	#region IRespawn implementation
	
	public void ReInit () {
		CancelInvoke();
		
		if(activated)
		{
			activated = false;
			foreach(Platform p in platforms)
			{
				p.SetActive(!activate);
			}
		}
	}
	
	#endregion

	#region INotify implementation
	public void OnStart () {
		if(notifyOnStart)
		{
			activated = true;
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
}
