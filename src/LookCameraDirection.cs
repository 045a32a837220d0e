/*
 * Aims this object's forward along the main camera's parent, or the camera itself if it has no
 * parent, either at once or eased. Each activation toggles the component on or off.
 */
using UnityEngine;

public class LookCameraDirection : MonoBehaviour, IActivable
{
	public bool lerp;

	Transform cam;

	void Awake()
	{
		cam = Camera.main.transform.parent ?? Camera.main.transform;
	}
	void Update()
	{
		if (lerp)
		{
			// Lerp by deltaTime closes about that fraction of the remaining angle gap each frame.
			transform.forward = Vector3.Lerp(transform.forward, cam.forward, Time.deltaTime);
		}
		else
		{
			transform.forward = cam.forward;
		}
	}

	public void OnActivatorEnter()
	{
		enabled = !enabled;
	}

	public void OnActivatorRestart()
	{
	}
}
