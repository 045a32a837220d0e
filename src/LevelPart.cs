/*
 * A trigger volume that advances LevelController.CURRENT_PART by increment when the player, or an
 * activator if allowed, enters it. It can then disable itself, hide its object and switch on
 * another part's object. In the editor it draws its box as a translucent blue gizmo.
 */
using UnityEngine;

public class LevelPart : MonoBehaviour
{
	public bool triggerByActivator, disableObject;
	public LevelPart togglePartActivator;

	public bool deshabilitar = true;
	public bool triggerByPlayer = true;
	public int increment = 1;

	void OnTriggerEnter(Collider c)
	{
		if (!enabled)
			return;

		// A collider qualifies only if its layer matches a source that this part accepts.
		if ((triggerByPlayer && c.gameObject.layer == Layers.PLAYER) ||
			(triggerByActivator && c.gameObject.layer == Layers.ACTIVATOR))
		{			
			LevelController.CURRENT_PART+=increment;
			
			// When deshabilitar is set, the part counts only once, because the enabled check above
			// then rejects later entries.
			if (deshabilitar)
			{
				enabled = false;
			}

			if (disableObject)
			{
				gameObject.SetActive(false);
				if (togglePartActivator)
					togglePartActivator.gameObject.SetActive(true);
			}
		}
	}

	void OnDrawGizmos()
	{
		Color c = Color.blue;
		c.a = 0.5f;
		Gizmos.color = c;

		var box = GetComponent<BoxCollider>();

		// The matrix makes the box centre and size local, so the gizmo follows the object's
		// position, rotation and scale.
		Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		if (box)
		{
			Gizmos.DrawCube(Vector3.zero + box.center, box.size);
		}else{
			Gizmos.DrawCube(Vector3.zero, Vector3.one);
		}
	}
}
