/*
 * Hides the object while no camera sees its renderer and shows it again when one does, by forcing
 * rendering off or by deactivating the GameObject.
 */
using UnityEngine;

public class ManualOcclusion : MonoBehaviour
{
	public bool useRenderer;

	Renderer rend;

	void Start()
	{
		rend = GetComponent<Renderer>();

		// With no renderer, the visibility callbacks have nothing to report, so the component
		// disables itself.
		if (!rend)
		{
			enabled = false;
		}
	}

	void OnBecameVisible()
	{	
		if (!enabled)
			return;

		if (useRenderer)
		{
			rend.forceRenderingOff = false;
		}else{
			gameObject.SetActive(true);
		}
	}

	void OnBecameInvisible()
	{
		if (!enabled)
			return;

		if (useRenderer)
		{
			rend.forceRenderingOff = true;
		}else{
			gameObject.SetActive(false);
		}
	}
}
