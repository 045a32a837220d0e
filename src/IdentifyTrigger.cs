using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A puzzle trigger: when the player enters or leaves it, every ITriggerIdentifier added to it is
/// told through Identify.
/// </summary>
public class IdentifyTrigger : MonoBehaviour
{
	private List<ITriggerIdentifier> identifiers = new List<ITriggerIdentifier>();

	public void AddTriggerIdentifier(ITriggerIdentifier identifier)
	{
		identifiers.Add(identifier);
	}

	private void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer == Layers.PLAYER)
			Identify(true);
	}

	private void OnTriggerExit(Collider c)
	{
		if(c.gameObject.layer == Layers.PLAYER)
			Identify(false);
	}

	private void Identify(bool enter)
	{
		foreach(ITriggerIdentifier t in identifiers)
			t.Identify(this, enter);
	}
}
