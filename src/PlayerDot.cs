using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's default mode: walks, turns, jumps and crouches through its Rigidbody and Animator.
/// The other modes reuse Walk. Touching a death trigger sends it back to its start and respawns the level.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
public class PlayerDot : MonoBehaviour, IPlayerState
{
	/// <summary>
	/// The Animator parameters the player scripts set.
	/// </summary>
	public static class HashPara
	{
		public static readonly int forward = Animator.StringToHash("Forward");
		public static readonly int jump = Animator.StringToHash("Jump");
		public static readonly int customState = Animator.StringToHash("CustomState");
		public static readonly int fall = Animator.StringToHash("Fall");
		public static readonly int crouch = Animator.StringToHash("Crouch");
	}

	/// <summary>
	/// Input cases read in the editor (Utiles.GetAccelerationX).
	/// </summary>
	[Serializable]
	public class Casos
	{
		public bool Solo4Ejes;
	}

	public static PlayerDot instance;

	public float moveSpeed = 3f;
	public float jumpSpeed = 6f;
	public float turnSpeed = 10f;
	public Casos casos = new Casos();
	[HideInInspector]
	public Platform platform;
	[HideInInspector]
	public Transform lookTarget;
	[HideInInspector]
	public float forwardInput, turnInput;

	private Rigidbody rig;
	private Animator anim;
	private Vector3 startPosition;
	private List<Collider> grounds = new List<Collider>();

	/// <summary>
	/// Standing on a collider of the ground or platforms layer. A collider switched off under the
	/// player sends no exit, so only live ones count.
	/// </summary>
	public bool onGround
	{
		get
		{
			grounds.RemoveAll(g => !g || !g.enabled || !g.gameObject.activeInHierarchy);
			return grounds.Count > 0;
		}
	}

	void Awake()
	{
		instance = this;
		rig = GetComponent<Rigidbody>();
		anim = GetComponent<Animator>();
		startPosition = transform.position;
	}

	public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
	{
		if (jump && onGround)
		{
			Vector3 v = rig.velocity;
			v.y = jumpSpeed;
			rig.velocity = v;
		}
		anim.SetBool(HashPara.crouch, crouch);
		Walk(move, lookPos);
	}

	/// <summary>
	/// Moves along move at moveSpeed keeping the vertical speed, turns toward lookTarget or else
	/// lookPos, and sets the Animator's Forward and Jump.
	/// </summary>
	public void Walk(Vector3 move, Vector3 lookPos)
	{
		forwardInput = move.magnitude;
		Vector3 v = move * moveSpeed;
		v.y = rig.velocity.y;
		rig.velocity = v;

		Vector3 look = (lookTarget ? lookTarget.position : lookPos) - transform.position;
		look.y = 0f;
		turnInput = 0f;
		if (look.sqrMagnitude > 0.0001f)
		{
			Quaternion target = Quaternion.LookRotation(look);
			turnInput = Quaternion.Angle(transform.rotation, target) / 180f;
			transform.rotation = Quaternion.Slerp(transform.rotation, target, turnSpeed * Time.deltaTime);
		}

		anim.SetFloat(HashPara.forward, forwardInput);
		anim.SetFloat(HashPara.jump, rig.velocity.y);
	}

	void OnCollisionEnter(Collision c)
	{
		int layer = c.collider.gameObject.layer;
		if (layer == Layers.GROUND || layer == Layers.PLATFORMS)
		{
			grounds.Add(c.collider);
			platform = c.collider.GetComponentInParent<Platform>();
		}
	}

	void OnCollisionExit(Collision c)
	{
		if (grounds.Remove(c.collider) && c.collider.GetComponentInParent<Platform>() == platform)
		{
			platform = null;
		}
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.gameObject.layer == Layers.DEATH)
		{
			transform.position = startPosition;
			rig.velocity = Vector3.zero;
			Respawn.RespawnAll();
		}
	}
}
