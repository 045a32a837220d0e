using UnityEngine;

/// <summary>
/// Slide mode: slides down the slide zone it is in, along the zone's right vector turned downhill.
/// Off until PlayerController switches to it.
/// </summary>
public class Slide : MonoBehaviour, IPlayerState
{
	private Transform zone;

	void Awake()
	{
		enabled = false;
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.CompareTag(Tags.SLIDE))
		{
			zone = c.transform;
		}
	}

	void OnTriggerExit(Collider c)
	{
		if (c.transform == zone)
		{
			zone = null;
		}
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		Vector3 down = zone ? zone.right : transform.forward;
		if (down.y > 0f)
		{
			down = -down;
		}
		PlayerDot.instance.Walk(down, transform.position + down);
	}
}
