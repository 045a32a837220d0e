/*
 * Applies a constant torque about the body's local up axis on every physics step.
 */
using UnityEngine;

public class AddTorque: MonoBehaviour
{
	public float torque;
	Rigidbody rig;

	void Awake()
	{
		rig = GetComponent<Rigidbody>();
	}

	void FixedUpdate()
	{
		rig.AddRelativeTorque(Vector3.up * torque);
	}
}
