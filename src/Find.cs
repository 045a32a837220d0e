using UnityEngine;

/// <summary>
/// Find mode: stands and looks at PlayerDot's lookTarget. Off until PlayerController switches to it.
/// </summary>
public class Find : MonoBehaviour, IPlayerState
{
	void Awake()
	{
		enabled = false;
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		PlayerDot.instance.Walk(Vector3.zero, lookPos);
	}
}
