using UnityEngine;

/// <summary>
/// Kite mode: steers as PlayerDot walks and glides down no faster than glideSpeed. Off until
/// PlayerController switches to it.
/// </summary>
public class KiteState : MonoBehaviour, IPlayerState
{
	public float glideSpeed = 1f;

	void Awake()
	{
		enabled = false;
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		PlayerDot.instance.Walk(move, lookPos);
		Rigidbody rig = GetComponent<Rigidbody>();
		Vector3 v = rig.velocity;
		v.y = Mathf.Max(v.y, -glideSpeed);
		rig.velocity = v;
	}
}
