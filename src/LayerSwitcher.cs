/*
 * Moves the listed objects to overlayLayer while a collider on the player layer is inside this
 * trigger, and back to defaultLayer when it leaves. Null entries are skipped.
 */
using UnityEngine;

public class LayerSwitcher : MonoBehaviour {
	
	public int overlayLayer;
	public int defaultLayer;
	
	public GameObject[] objects;
	
	private void SetLayer(int l)
	{
		foreach(GameObject go in objects)
		{
			if(go)
				go.layer = l;
		}
	}
	
	private void OnTriggerEnter(Collider c)
	{
		// Only colliders on the player's layer switch the objects.
		if(c.gameObject.layer == Layers.PLAYER)
			SetLayer(overlayLayer);
	}
	
	private void OnTriggerExit(Collider c)
	{
		if(c.gameObject.layer == Layers.PLAYER)
			SetLayer(defaultLayer);
	}

	/// <summary>
	/// Disabling also restores defaultLayer, so the objects do not stay on the overlay layer once
	/// trigger events stop.
	/// </summary>
	private void OnDisable()
	{
		SetLayer(defaultLayer);
	}
}
