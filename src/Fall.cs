using UnityEngine;

/// <summary>
/// Falling mode: steers in the air as PlayerDot walks, without jumping. Off until PlayerController
/// switches to it.
/// </summary>
public class Fall : MonoBehaviour, IPlayerState
{
	void Awake()
	{
		enabled = false;
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		PlayerDot.instance.Walk(move, lookPos);
	}
}
