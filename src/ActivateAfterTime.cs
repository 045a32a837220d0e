/*
 * Passes an activation on to every listed IActivable after a random delay. When respawnable, it
 * registers in Awake to be reset before respawn, and that reset cancels any relay still waiting.
 */
using UnityEngine;

public class ActivateAfterTime : MonoBehaviour, IActivable, IRespawn
{
	public MonoBehaviour[] activables;

	public float minTime = 1, maxTime = 1;

	public bool respawnable = true;

	void Awake()
	{
		if (respawnable)
			Respawn.AddToPreRespawnList(this);
	}

	void Activate()
	{
		foreach (var item in activables)
		{
			var act = item as IActivable;
			if (act != null)
				act.OnActivatorEnter();
		}
	}

	public void OnActivatorEnter()
	{
		// Random.Range with float bounds returns a value from minTime to maxTime, so equal bounds
		// give a fixed delay.
		Invoke("Activate", Random.Range(minTime, maxTime));
	}

	public void OnActivatorRestart()
	{
	}

	public void ReInit()
	{
		CancelInvoke();
	}
}
