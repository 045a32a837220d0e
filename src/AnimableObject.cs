using UnityEngine;

/// <summary>
/// An object its Animator opens and closes, such as a door: OnActivatorEnter plays openState,
/// OnActivatorRestart plays closeState.
/// </summary>
public class AnimableObject : MonoBehaviour, IActivable
{
	public string openState = "Open";
	public string closeState = "Close";

	private Animator anim;

	private void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public void OnActivatorEnter()
	{
		anim.Play(openState);
	}

	public void OnActivatorRestart()
	{
		anim.Play(closeState);
	}
}
