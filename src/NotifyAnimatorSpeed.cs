/*
 * While enabled, sets an Animator's speed and an optional fader's base volume from player input
 * every frame. OnActivatorEnter turns that on and starts the sound. OnActivatorRestart turns it
 * off, resets the speed to 1 and stops the sound.
 */
using UnityEngine;

public class NotifyAnimatorSpeed : MonoBehaviour, IActivable {

	[Tooltip("If left empty it will look for the Animator in this object")]
	public Animator anim;
	public SoundFader soundFader;
	public float speedMultiplier = 1.0f;
	[Range(0.1f, 10)]
	public float minSpeed = 0.1f;

	private PlayerDot player;

	private void Start()
	{
		if(!anim)
		   anim = GetComponent<Animator>();
		
		player = PlayerDot.instance;
		// Update stays off until OnActivatorEnter.
		enabled = false;
	}
	
	private void Update()
	{
		// Forward input is used when it exceeds minSpeed, otherwise turn input; the result is
		// scaled and floored at minSpeed. For example, multiplier 2, forward 0.05, turn 0.4 and
		// min 0.1 give 0.8.
		float speed = Mathf.Max(minSpeed, speedMultiplier * ((player.forwardInput > minSpeed) ? player.forwardInput : player.turnInput));
		
		// During a transition on layer 0 the animator runs at normal speed.
		if(anim.IsInTransition(0))
		{
			anim.speed = 1.0f;
		}
		else
		{
			anim.speed = speed;
		}

		if(soundFader)
		{
            soundFader.LerpBaseVolume = speed;
		}

	}
	
	#region IActivable implementation
	
	public void OnActivatorEnter () {
		enabled = true;
		if(soundFader != null)
			soundFader.Play();
	}
	
	public void OnActivatorRestart () {
		enabled = false;
		anim.speed = 1.0f;
		
		if(soundFader != null)
			soundFader.Stop();
	}
	
	#endregion
}
