using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the main camera: added to it on demand, it offsets the camera at random each frame for a
/// time and then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
	private float remaining, intensity;
	private bool shaking;

	public static void Shake(float duration, float intensity)
	{
		GameObject cam = Camera.main.gameObject;
		CameraShake shake = cam.GetComponent<CameraShake>();
		if (!shake)
		{
			shake = cam.AddComponent<CameraShake>();
		}
		shake.remaining = duration;
		shake.intensity = intensity;
		if (!shake.shaking)
		{
			shake.StartCoroutine(shake.Shaking());
		}
	}

	private IEnumerator Shaking()
	{
		shaking = true;
		Vector3 rest = transform.localPosition;
		while (remaining > 0f)
		{
			transform.localPosition = rest + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * intensity;
			remaining -= Time.deltaTime;
			yield return null;
		}
		transform.localPosition = rest;
		shaking = false;
	}
}
