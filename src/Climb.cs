using UnityEngine;

/// <summary>
/// Climb mode: with gravity off, climbs up while the input pushes the way the character faced when it
/// began climbing (into the wall) and down while it pulls away; at the foot of the wall pulling away
/// walks off it. The input is the stick's horizontal move, the only one PlayerController passes.
/// On enable it hands its SoundCharacter to the Animator's ClimbCharacterSoundBehaviour and sets the
/// Animator's ClimbStart trigger, on disable ClimbEnd. Off until PlayerController switches to it.
/// </summary>
public class Climb : MonoBehaviour, IPlayerState
{
	public float climbSpeed = 2f;

	private Vector3 wall;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		wall = transform.forward;
		Animator anim = GetComponent<Animator>();
		anim.SetTrigger("ClimbStart");
		ClimbCharacterSoundBehaviour sound = anim.GetBehaviour<ClimbCharacterSoundBehaviour>();
		if (sound != null)
		{
			sound.SetSoundPlayer(GetComponent<SoundCharacter>());
		}
	}

	void OnDisable()
	{
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Animator>().SetTrigger("ClimbEnd");
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		float up = Vector3.Dot(move, wall);
		if (up < 0f && PlayerDot.instance.onGround)
		{
			PlayerDot.instance.Walk(move, lookPos);
			return;
		}
		Rigidbody rig = GetComponent<Rigidbody>();
		rig.useGravity = false;
		rig.velocity = Vector3.up * up * climbSpeed;
		GetComponent<Animator>().SetFloat(PlayerDot.HashPara.forward, up);
	}
}
