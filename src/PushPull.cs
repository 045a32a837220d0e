using UnityEngine;

/// <summary>
/// Push and pull mode: walks without turning and moves the Mechanism of the PushPull zone it is in
/// by the character's own displacement. The Mechanism is grabbed while this mode is on.
/// Off until PlayerController switches to it.
/// </summary>
public class PushPull : MonoBehaviour, IPlayerState
{
	private Mechanism mechanism;
	private Vector3 lastPosition;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		lastPosition = transform.position;
		if (mechanism)
		{
			mechanism.isGrabbed = true;
		}
	}

	void OnDisable()
	{
		if (mechanism)
		{
			mechanism.isGrabbed = false;
		}
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.CompareTag(Tags.PUSHPULL))
		{
			mechanism = c.GetComponentInParent<Mechanism>();
		}
	}

	void OnTriggerExit(Collider c)
	{
		if (mechanism && c.GetComponentInParent<Mechanism>() == mechanism)
		{
			mechanism.isGrabbed = false;
			mechanism = null;
		}
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		PlayerDot.instance.Walk(move, transform.position + transform.forward);
		if (mechanism)
		{
			Vector3 step = transform.position - lastPosition;
			step.y = 0f;
			mechanism.transform.position += step;
		}
		lastPosition = transform.position;
	}
}
