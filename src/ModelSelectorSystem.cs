using UnityEngine;

/// <summary>
/// Shows the character model saved by GlobalConfig.SaveSelectedModel (PlayerPrefs "SelectedModel")
/// and hides the others; models holds one transform per CharacterModel.
/// </summary>
public class ModelSelectorSystem : MonoBehaviour
{
	public enum CharacterModel
	{
		Boy,
		Girl
	}

	public Transform[] models;

	private static Transform cached;

	void Awake()
	{
		Select();
	}

	private void Select()
	{
		int selected = PlayerPrefs.GetInt("SelectedModel", 0);
		for (int i = 0; i < models.Length; i++)
		{
			models[i].gameObject.SetActive(i == selected);
		}
		cached = models[selected];
	}

	/// <summary>
	/// The selected model's transform. It selects first if no ModelSelectorSystem has woken yet.
	/// </summary>
	public static Transform GetCachedTransform(LookTransform.LookTarget target)
	{
		if (!cached)
		{
			FindObjectOfType<ModelSelectorSystem>().Select();
		}
		return cached;
	}
}
