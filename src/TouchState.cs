using UnityEngine;

/// <summary>
/// Touch mode: stands while the touch lasts. Off until PlayerController switches to it.
/// </summary>
public class TouchState : MonoBehaviour, IPlayerState
{
	void Awake()
	{
		enabled = false;
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		PlayerDot.instance.Walk(Vector3.zero, transform.position);
	}
}
