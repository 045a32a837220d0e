/*
 * Moves this object toward the target's world position in each enabled update phase. The
 * constrains vector scales each axis of the gap, so 1 copies that axis and 0 leaves it as it is.
 * Activation can switch the component on or off.
 */
using UnityEngine;

public class CopyPosition : MonoBehaviour, IRespawn, IActivable
{
	public Transform target;
	public Vector3 constrains;
	/// <summary>
	/// Only lateUpdate defaults to true; respawn, iActivable, fixedUpdate and update default to
	/// false.
	/// </summary>
	public bool respawn, iActivable, fixedUpdate, update, lateUpdate = true;

	void Awake()
	{
		if (respawn)
			Respawn.AddToRespawnList(this, 5);
	}

	void FixedUpdate()
	{
		if (!fixedUpdate)
			return;

		MoveToTarget();
	}

	void Update()
	{
		if (!update)
			return;

		MoveToTarget();		
	}

	void LateUpdate()
	{
		if (!lateUpdate)
			return;

		MoveToTarget();
	}

	public void MoveToTarget()
	{
		if (target == null)
			return;

		Vector3 diff = target.position - transform.position;
		// Example: diff (2,4,-1) with constrains (1,0,1) moves the object by (2,0,-1), so it ends
		// at the target's x and z and keeps its own y.
		transform.Translate(Vector3.Scale(diff, constrains), Space.World);
	}

	public void ReInit()
	{
		MoveToTarget();
	}

	public void OnActivatorEnter()
	{
		if (iActivable)
			enabled = true;
	}


	public void OnActivatorRestart()
	{
		if (iActivable)
            enabled = false;
	}
}
