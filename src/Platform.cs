using UnityEngine;

/// <summary>
/// A platform the player walks on. It can be switched on and off, and its right is the walking
/// direction. Live platforms are listed in RuntimeObjectHolder.platforms.
/// </summary>
public class Platform : MonoBehaviour
{
	void Awake()
	{
		RuntimeObjectHolder.platforms.Add(this);
	}

	void OnDestroy()
	{
		RuntimeObjectHolder.platforms.Remove(this);
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}

	/// <summary>
	/// The walking direction on this platform: its right, wherever the player stands.
	/// </summary>
	public Vector3 GetRightVector(Vector3 position, float direction)
	{
		return transform.right;
	}
}
