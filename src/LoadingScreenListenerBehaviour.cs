/*
 * Switches a renderer from the off material to the on material as loading starts and ends. It
 * registers only when a loading screen exists. If either material is missing, it hides the
 * renderer while loading and shows it afterwards.
 */
using UnityEngine;

public class LoadingScreenListenerBehaviour : MonoBehaviour, ILoadingScreen
{
	public Material off;
	public Material on;

	Renderer rend;
	bool material;

	void Awake ()
	{
		if (LoadingScreen.instance)
		{
			LoadingScreen.AddLoadingScreenListener(this);

			rend = GetComponent<Renderer>();

			// Both materials must be assigned for material swapping to be used.
			material = off && on;

			if (material)
				rend.sharedMaterial = off;
			rend.enabled = material;
		}
	}

	public void OnLoadStart()
	{
		if (material)
			rend.sharedMaterial = off;
		else
			rend.enabled = material;
	}

	public void OnLoadEnd()
	{
		if(material)
			rend.sharedMaterial = on;
		else
			rend.enabled = !material;
	}

}
