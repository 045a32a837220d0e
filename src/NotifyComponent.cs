/*
 * Sets enabled on every listed MonoBehaviour, Behaviour and Collider to enable. onStart and onEnd
 * are independent, so one notification, both or neither can apply it.
 */
using UnityEngine;

public class NotifyComponent : MonoBehaviour, INotify {

	public MonoBehaviour[] components;
	public Behaviour[] behaviours;
	/// <summary>
	/// Collider derives from Component rather than Behaviour, so it needs its own list.
	/// </summary>
	public Collider[] colliders;
	public bool enable;
	public bool onStart;
	public bool onEnd = true;
	
	#region INotify implementation

	public void OnEnd () {
		if(onEnd)
		{
			foreach(MonoBehaviour mb in components)
			{
				mb.enabled = enable;
			}
			
			foreach(Behaviour bh in behaviours)
			{
				bh.enabled = enable;
			}
			
			foreach(Collider col in colliders)
			{
				col.enabled = enable;
			}
		}
	}

	public void OnStart () {
		if(onStart)
		{
			foreach(MonoBehaviour mb in components)
			{
				mb.enabled = enable;
			}
			
			foreach(Behaviour bh in behaviours)
			{
				bh.enabled = enable;
			}
			
			foreach(Collider col in colliders)
			{
				col.enabled = enable;
			}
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
