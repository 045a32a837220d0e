/*
 * Copies the target's world rotation every LateUpdate, and again on respawn when respawn is set.
 */
using UnityEngine;

public class CopyRotationQuaternion : MonoBehaviour, IRespawn
{
	public Transform target;
	public bool respawn;

	void Awake()
	{
		if (respawn)
			Respawn.AddToRespawnList(this, 5);
	}

	void LateUpdate()
	{
		transform.rotation = target.rotation;
	}

	public void ReInit()
	{
		transform.rotation = target.rotation;
	}
}
