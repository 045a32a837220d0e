/*
 * Fans notifications out to IActivable targets. OnEnd and OnStart call OnActivatorEnter on each
 * target, at once or after delay. OnReturn and OnExit can call OnActivatorRestart. A respawn sends
 * restart only if an activation has run since the last reset. Targets are gathered in Awake from
 * the components on activables, unless ignoreSources is set, and from entries in iActivables,
 * without duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotifyIActivable : MonoBehaviour, INotify, IRespawn {

	public bool notifyOnEnd = true;
	public bool notifyOnStart = false;
	public bool respawn;
	public bool restartOnReturn;
	public bool restartOnExit;
	public bool ignoreSources;
	public bool onlyOnce;

	public GameObject[] activables;
	public MonoBehaviour[] iActivables;
	/// <summary>
	/// Awake appends to this list, so entries already present are kept and called too.
	/// </summary>
	public List<IActivable> activableScripts = new List<IActivable>();
	
	public float delay;

	/// <summary>
	/// Set when Activate runs. Only ReInit clears it, which decides whether respawn sends a
	/// restart.
	/// </summary>
	private bool activated;
	/// <summary>
	/// True from scheduling until Activate finishes, so with no delay it drops back to false at
	/// once and only pending delayed calls are guarded.
	/// </summary>
	private bool invoking;

	private void Awake()
	{
		if(!ignoreSources)
		{
			// search for components with IActivable
			foreach(GameObject go in activables)
			{
				IActivable[] comp = go.GetComponents<IActivable>();
				
				foreach(IActivable c in comp)
				{
					if(!activableScripts.Contains(c))
					   activableScripts.Add(c);
				}
			}
		}
		// search for IActivable interface at [Inspector]

		foreach(MonoBehaviour mb in iActivables)
		{
			// Inspector entries that do not implement IActivable are skipped.
			if(mb is IActivable)
			{
				IActivable comp = (IActivable)mb;
				
				if(!activableScripts.Contains(comp))
					activableScripts.Add(comp);
			}
		}

		Respawn.AddToRespawnList(this, 0);
	}

	private void Activate()
	{
		activated = true;
		
		foreach(IActivable comp in activableScripts)
		{
			comp.OnActivatorEnter(); // notify activator
		}

		invoking = false;
	}

	#region INotify implementation

	public void OnEnd () {
		// OnEnd always ignores notifications while a delayed activation is pending.
		if(notifyOnEnd && !invoking)
		{
			invoking = true;
			
			if(delay > 0.01f)
			{
				Invoke("Activate", delay);
			}
			else
			{
				Activate();
			}
		}
	}

	#endregion

	#region IRespawn implementation

	public void ReInit () {
		if(respawn)
		{
			// If the pending activation was cancelled before it ran, respawn sends no restart.
			if(activated)
			{
				// foreach activable comp call onRestart
				foreach(IActivable comp in activableScripts)
				{
					comp.OnActivatorRestart(); // notify activator
				}
			}
			
			CancelInvoke();
			invoking = false;
			activated = false;
		}
	}

	#endregion

	#region INotify implementation
	public void OnStart () {
		// OnStart checks invoking only when onlyOnce is set. Otherwise two starts within the delay
		// schedule two Invokes, and every target is entered twice.
		if(notifyOnStart && !(onlyOnce && invoking))
		{
			invoking = true;
			
			if(delay > 0.01f)
			{
				Invoke("Activate", delay);
			}
			else
			{
				Activate();
			}
		}
	}
	
	public void OnReturn () {
		if(restartOnReturn)
		{
			// Return cancels a pending activation and restarts every target whether or not
			// activation has happened, and leaves activated unchanged.
			CancelInvoke();
			invoking = false;
			
			// foreach activable comp call onRestart
			foreach(IActivable comp in activableScripts)
			{
				comp.OnActivatorRestart(); // notify activator
			}
		}
	}
	public void OnExit () {
		if(restartOnExit)
		{
			CancelInvoke();
			invoking = false;
			
			// foreach activable comp call onRestart
			foreach(IActivable comp in activableScripts)
			{
				comp.OnActivatorRestart(); // notify activator
			}
		}
	}

	public void OnCancel () {
	}
	#endregion

	/// <summary>
	/// Rewrites iActivables with the deduplicated MonoBehaviours from both sources and ignores
	/// ignoreSources. The cast assumes every IActivable found by GetComponents is a MonoBehaviour.
	/// </summary>
	public void GetIActivables()
	{
		List<MonoBehaviour> components = new List<MonoBehaviour>();
		
		// search for components with IActivable
		foreach(GameObject go in activables)
		{
			IActivable[] comp = go.GetComponents<IActivable>();
			
			foreach(IActivable c in comp)
			{
				MonoBehaviour m = (MonoBehaviour)c;
				
				if(!components.Contains(m))
					components.Add(m);
			}
		}
		
		// search for IActivable interface at [Inspector]
		
		foreach(MonoBehaviour mb in iActivables)
		{
			if(mb is IActivable)
			{
				if(!components.Contains(mb))
					components.Add(mb);
			}
		}


		int count = components.Count;
		// The new array lists the GameObject-sourced components first, then the inspector ones, in
		// discovery order.
		iActivables = new MonoBehaviour[count];
		
		for(int i = 0; i < count; ++i)
			iActivables[i] = components[i];
	}
}
