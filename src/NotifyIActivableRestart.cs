/*
 * Mirror of NotifyIActivable with the two calls swapped. OnEnd and OnStart send OnActivatorRestart
 * to every target, at once or after delay. A respawn sends OnActivatorEnter when an activation has
 * run. OnReturn can also send OnActivatorEnter. Targets come from the components on activables,
 * unless ignoreSources is set, plus iActivables entries, without duplicates, and the component
 * registers for respawn at priority 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotifyIActivableRestart : MonoBehaviour, INotify, IRespawn {
	
	public bool notifyOnEnd = true;
	public bool notifyOnStart = false;
	public bool respawn;
	public bool enterOnReturn;
	public bool ignoreSources;
	public bool onlyOnce;
	
	public GameObject[] activables;
	public MonoBehaviour[] iActivables;
	/// <summary>
	/// Awake appends to this list, so entries that are already present also receive calls.
	/// </summary>
	public List<IActivable> activableScripts = new List<IActivable>();
	
	public float delay;
	
	/// <summary>
	/// Set when Activate has sent the restarts. Only ReInit clears it.
	/// </summary>
	private bool activated;
	/// <summary>
	/// True only while a delayed Activate is pending, because Activate clears it at once.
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
			// Inspector entries that do not implement IActivable are ignored.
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
			comp.OnActivatorRestart(); // notify activator
		}
		
		invoking = false;
	}
	
	#region INotify implementation
	
	public void OnEnd () {
		// Repeated end notifications are dropped while one is pending.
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
			// Targets are re-entered only if the restart pass actually ran.
			if(activated)
			{
				// foreach activable comp call onEnter
				foreach(IActivable comp in activableScripts)
				{
					comp.OnActivatorEnter(); // notify activator
				}
			}
			
			// Clears any pending pass so it cannot fire after the respawn.
			CancelInvoke();
			invoking = false;
			activated = false;
		}
	}
	
	#endregion
	
	#region INotify implementation
	public void OnStart () {
		// Without onlyOnce, each start within the delay schedules another restart pass.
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
		// Return sends OnActivatorEnter immediately. It neither sets activated nor uses delay.
		if(enterOnReturn)
		{
			CancelInvoke();
			invoking = false;
			
			// foreach activable comp call onEnter
			foreach(IActivable comp in activableScripts)
			{
				comp.OnActivatorEnter(); // notify activator
			}
		}
	}
	public void OnExit () {
	}
	
	public void OnCancel () {
	}
	#endregion

	/// <summary>
	/// Exposed in the inspector context menu. It rewrites iActivables with the deduplicated
	/// MonoBehaviours, found components first, and casts each found IActivable to MonoBehaviour.
	/// </summary>
	[ContextMenu("Get IActivables")]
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
		iActivables = new MonoBehaviour[count];
		
		for(int i = 0; i < count; ++i)
			iActivables[i] = components[i];
	}
}
