using UnityEngine;

/// <summary>
/// Makes the player walk by itself while active, through PlayerController.autoForward.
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
