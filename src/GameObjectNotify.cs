/*
 * Switches the listed objects to enableObject on the end or the start notification, chosen by
 * onEnd, either at once or after delay. If disableOnReturn is set, OnReturn switches them to the
 * opposite state. Each scheduling call first runs CancelInvoke, so a newer notification replaces a
 * pending one. The component registers for respawn, and ReInit restores the opposite state when
 * respawnable.
 */
using UnityEngine;

public class GameObjectNotify : MonoBehaviour, INotify, IRespawn {

	public GameObject[] objects;
	public bool disableOnReturn;
	public bool respawnable;
	public bool inverseOnAwake;
	public bool enableObject = true;
	public bool onEnd = true;
	public float delay;
	public float returnDelay;

	private void Awake()
	{
		Respawn.AddToRespawnList(this, 0);

		// Putting the objects in the opposite state at load means the first Notify visibly changes
		// them.
		if(inverseOnAwake)
			ReturnNotify();
	}

	public void Notify()
	{
		foreach(GameObject go in objects)
		{
			go.SetActive(enableObject);
		}
	}
	
	public void ReturnNotify()
	{
		foreach(GameObject go in objects)
		{
			go.SetActive(!enableObject);
		}
	}
	
	#region INotify implementation

	public void OnEnd () {
		if(onEnd)
		{
			CancelInvoke();
			
			// Delays of 0.01 seconds or less run immediately instead of through Invoke.
			if(delay > 0.01f)
			{
				Invoke("Notify", delay);
			}
			else
			{
				Notify();
			}
		}
	}

	public void OnStart () {
		if(!onEnd)
		{
			CancelInvoke();
			
			if(delay > 0.01f)
			{
				Invoke("Notify", delay);
			}
			else
			{
				Notify();
			}
		}
	}

	public void OnReturn () {
		if(disableOnReturn)
		{
			CancelInvoke();
			
			if(returnDelay > 0.01f)
			{
				Invoke("ReturnNotify", returnDelay);
			}
			else
			{
				ReturnNotify();
			}
		}
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion

	#region IRespawn implementation

	public void ReInit () {
		if(respawnable)
		{
			CancelInvoke();
			// On respawn, any pending switch is dropped and the objects return to the same state
			// OnReturn produces.
			ReturnNotify();	
		}
	}

	#endregion
}
