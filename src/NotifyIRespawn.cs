/*
 * On the start or the end notification, chosen by the flags, waits delay seconds and then removes
 * the IRespawn components of the listed objects from the respawn list at priority 0. This happens
 * at most once. The components are collected in Awake without deduplication.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotifyIRespawn : MonoBehaviour, INotify {

	public bool notifyOnEnd = true;
	public bool notifyOnStart = false;
	public GameObject[] respawnableObjects;
	private List<IRespawn> respawnScripts = new List<IRespawn>();
	public float delay;
	private bool activated;
	
	private void Awake()
	{
		foreach(GameObject go in respawnableObjects)
		{
			IRespawn[] comp = go.GetComponents<IRespawn>();
			
			foreach(IRespawn c in comp)
			{
				respawnScripts.Add(c);
			}
		}
	}
	
	private void RemoveFromRespawnList()
	{
		// Every later scheduled call returns here, even one queued before the first has run.
		if(activated) // only once
			return;
		
		activated = true;
		
		foreach(IRespawn comp in respawnScripts)
		{
			// Each component is removed with priority 0, so the removal matches entries that were
			// registered at that level.
			Respawn.RemoveFromRespawnList(comp, 0);
		}
	}
	
	
	#region INotify implementation
	
	public void OnStart () {
		if(notifyOnStart)
		{
			Invoke("RemoveFromRespawnList", delay);
		}
	}
	
	public void OnEnd () {
		if(notifyOnEnd)
		{
			Invoke("RemoveFromRespawnList", delay);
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
