using UnityEngine;

/// <summary>
/// Switches the player between its ragdoll and its animated model.
/// </summary>
public class RagdollHelper : MonoBehaviour
{
	public static RagdollHelper instance;

	public GameObject ragdoll, animatedModel;

	/// <summary>
	/// The ragdoll's model, or null without a RagdollHelper.
	/// </summary>
	public static GameObject Model
	{
		get { return instance ? instance.ragdoll : null; }
	}

	void Awake()
	{
		instance = this;
	}

	public void DisableRagdoll()
	{
		ragdoll.SetActive(false);
		animatedModel.SetActive(true);
	}
}
