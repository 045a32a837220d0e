using UnityEngine;

/// <summary>
/// Makes the player walk by itself in direction dir (1 right, -1 left) while active: PlayerController reads
/// dir in place of the input while PlayerController.autoForward is set.
/// </summary>
public class AutoPlayerController : MonoBehaviour
{
	public float dir = 1f;

	public void Activate()
	{
		PlayerController.autoForward = true;
	}

	public void Deactivate()
	{
		PlayerController.autoForward = false;
	}

	void OnDestroy()
	{
		Deactivate();
	}
}
