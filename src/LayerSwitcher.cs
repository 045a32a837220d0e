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
		// Only colliders on layer 9 switch the objects.
		if(c.gameObject.layer == 9)
			SetLayer(overlayLayer);
	}
	
	private void OnTriggerExit(Collider c)
	{
		if(c.gameObject.layer == 9)
			SetLayer(defaultLayer);
	}

	/// <summary>
	/// Disabling restores defaultLayer, so objects are not left in the overlay layer.
	/// </summary>
	private void OnDisable()
	{
		SetLayer(defaultLayer);
	}
}
