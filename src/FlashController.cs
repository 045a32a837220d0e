/*
 * Plays one Animator state when an end notification arrives, setting the animator speed to
 * 1/playTime so that playback is stretched or shortened. The state name is hashed once in Awake.
 */
using UnityEngine;

public class FlashController : MonoBehaviour, INotify {

	public Animator anim;
	public string animation = "Start";
	public float playTime = 1.0f;
	private int animationHash;

	private void Awake()
	{
		animationHash = Animator.StringToHash(animation);
	}

	#region INotify implementation

	public void OnEnd () {
		if(anim)
		{
			// For example, playTime 2 gives speed 0.5, so a one-second state takes two seconds.
			anim.speed = 1.0f / playTime;
			anim.Play (animationHash);
		}
	}

	public void OnStart () {
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion
}
