/*
 * Drives a player character that switches between movement modes, each a separate component with
 * only the active one enabled, and feeds it input from keyboard, joystick or on-screen touch.
 * Input is read into move, crouch, jump, grab and lookPos on every Update and every FixedUpdate;
 * FixedUpdate then picks the mode and passes those values to the active mode's Move. Trigger zones
 * request modes through SetState(Type), which only records a pending type; SetState() applies it
 * later, and reading characterState also applies it. Zones that take the current area are held one
 * at a time, and overlapping ones wait in a queue. OptionsGUI settings overwrite the input fields
 * on load or change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Slide))]
[RequireComponent(typeof(Find))]
[RequireComponent(typeof(PlayerDot))]
[RequireComponent(typeof(PushPull))]
[RequireComponent(typeof(Fall))]
[RequireComponent(typeof(TouchState))]
[RequireComponent(typeof(Climb))]
public class PlayerController : MonoBehaviour, IOptions
{
	/// <summary>
	/// Maps each mode to the component type that implements it; these types are the keys of state
	/// and newState, and SetState() fetches the matching component with GetComponent.
	/// </summary>
	public class PlayerState
	{
		public static Type PlayerDotState = typeof(PlayerDot);
		public static Type FallState = typeof(Fall);
		public static Type PullState = typeof(PushPull);
		public static Type SlideState = typeof(Slide);
		public static Type FindState = typeof(Find);
		public static Type ClimbState = typeof(Climb);
		public static Type TouchState = typeof(global::TouchState);
		public static Type KiteState = typeof(global::KiteState);
	}

	public bool useJoystickOrKeyborad = true;
	public bool fixedPad = true;
	[Range(0f, 1f)]
	public float padSensitivity = 0.1f;
	[Range(0f, 1f)]
	public float fixedPositionMarginPercentage = 0.1f;
	public bool walkByDefault;
	public bool followFinger;
	public static bool autoForward;
	public bool debugTouchArea;
	private Transform cam;

	private Vector3 lookPos;
	[HideInInspector]
	public Vector3 move;
	private bool jump;
	private bool crouch;
	[HideInInspector]
	public bool grab;
	private bool pushPull;
	private bool inTouchArea;
	private bool hasReleasedJump = true;
	/// <summary>
	/// state is the mode whose component is enabled; newState is the requested one, and the two
	/// differ only while a request is pending.
	/// </summary>
	private Type state = PlayerState.PlayerDotState;
	private Type newState = PlayerState.PlayerDotState;
	private IPlayerState _characterState;

	/// <summary>
	/// Applies any pending mode change before returning, so callers never get a component that is
	/// about to be disabled.
	/// </summary>
	public IPlayerState characterState
	{
		get
		{
			if (state != newState)
			{
				SetState();
			}
			return _characterState;
		}
	}

	/// <summary>
	/// currentArea is the one zone of kind push/pull, touch, slide or climb that currently decides
	/// the mode; nextArea queues other such zones entered meanwhile, without duplicates, in entry
	/// order.
	/// </summary>
	private Collider currentArea;
	private List<Collider> nextArea = new List<Collider>();

	private Action InputAction;

	private void SetState(Type newState)
	{
		this.newState = newState;
	}

	/// <summary>
	/// A change is applied only when it leaves or enters PlayerDot; a request between two other
	/// modes does nothing, and stays pending until a request that involves PlayerDot replaces it.
	/// </summary>
	private void SetState()
	{
		if (newState != state)
		{
			if (state == PlayerState.PlayerDotState || newState == PlayerState.PlayerDotState)
			{
				MonoBehaviour scriptPlayer = (MonoBehaviour)GetComponent(state);
				scriptPlayer.enabled = false;
				state = newState;
				scriptPlayer = (MonoBehaviour)GetComponent(state);
				scriptPlayer.enabled = true;
				_characterState = (IPlayerState)scriptPlayer;
			}
		}
	}

	void Start()
	{
		// The camera's parent transform supplies the right vector used for movement when the
		// player is not on a platform.
		cam = Camera.main.transform.parent;
		_characterState = GetComponent<PlayerDot>();
		Input.simulateMouseWithTouches = true;
		InputAction = NewInput;
		relativePos.x = relativePos.y = w * fixedPositionMarginPercentage;
		OptionsGUI.AddOnOptionsListener(this);
	}
	
	/// <summary>
	/// Input is polled again here as well as in Update, so the flags are current for this physics
	/// step.
	/// </summary>
	void FixedUpdate()
	{
		InputAction();
		// Pulling needs a push/pull zone, the grab input and ground contact; while crouching, no
		// change is requested. Once any condition fails, a player in the pull mode is sent back to
		// PlayerDot.
		if (pushPull && grab && PlayerDot.instance.onGround)
		{
			if (!crouch)
			{
				SetState(PlayerState.PullState);
			}
		}
		else if (state == PlayerState.PullState)
		{
			SetState(PlayerState.PlayerDotState);
		}

		if (state != newState)
		{
			SetState();
		}
		
		// Jump reaches Move only on the first step after a release: if jump is held for three
		// steps, Move sees true, false, false, because hasReleasedJump stays false until a step
		// reads jump as false.
		_characterState.Move(move, crouch, jump && hasReleasedJump, lookPos);
		hasReleasedJump = !jump;
	}

	void OnTriggerEnter(Collider c)
	{
		// Fall, find and kite set a mode directly and ignore currentArea; the other zone kinds
		// take currentArea if it is free, or else join the queue.
		if (c.CompareTag(Tags.FALL))
		{
			SetState(PlayerState.FallState);
		}
		else if (c.CompareTag(Tags.PUSHPULL))
		{
			if (!currentArea)
			{
				currentArea = c;
				pushPull = true;

				GameButtonsUIController.ShowGrab();
			}
			else if (c != currentArea && !nextArea.Contains(c))
			{
				nextArea.Add(c);
			}
		}
		else if (c.CompareTag(Tags.TOUCH))
		{
			if (!currentArea)
			{
				currentArea = c;
				inTouchArea = true;
				GameButtonsUIController.ShowGrab();
			}
			else if (c != currentArea && !nextArea.Contains(c))
			{
				nextArea.Add(c);
			}
		}
		else if (c.CompareTag(Tags.SLIDE))
		{
			if (!currentArea)
			{
				currentArea = c;
				SetState(PlayerState.SlideState);
			}
			else if (c != currentArea && !nextArea.Contains(c))
			{
				nextArea.Add(c);
			}
		}
		else if (c.CompareTag(Tags.FIND))
		{
			SetState(PlayerState.FindState);
		}
		else if (c.CompareTag(Tags.LOOK))
		{
			// Points the player's look target at the zone's child named "LookAtPosition"; exiting
			// the look zone clears it.
			PlayerDot.instance.lookTarget = c.transform.Find("LookAtPosition");
		}
		else if (c.CompareTag(Tags.CLIMB))
		{
			if (!currentArea)
			{
				currentArea = c;
				SetState(PlayerState.ClimbState);
			}
			else if (c != currentArea && !nextArea.Contains(c))
			{
				nextArea.Add(c);
			}
		}
		else if (c.CompareTag(Tags.KITE))
		{
			SetState(PlayerState.KiteState);
		}
	}

	void OnTriggerExit(Collider c)
	{
		if (c.CompareTag(Tags.FALL) || c.CompareTag(Tags.FIND))
		{
			SetState(PlayerState.PlayerDotState);
		}
		else if (c.CompareTag(Tags.SLIDE))
		{
			// Only leaving the active zone changes anything; leaving a queued zone just removes it
			// from the queue.
			if (c.Equals(currentArea))
			{
				if (nextArea.Count > 0)
				{
					// The first queued zone takes over. If it is another slide zone, the slide
					// mode continues unchanged.
					currentArea = nextArea[0];
					nextArea.RemoveAt(0);
					// A queued zone of another kind is replayed through OnTriggerEnter from PlayerDot
					// with currentArea cleared, so its own mode and buttons get set.
					if (!currentArea.CompareTag(Tags.SLIDE))
					{
						Collider t = currentArea;
						currentArea = null;
						SetState(PlayerState.PlayerDotState);
						SetState();
						OnTriggerEnter(t);
					}
				}
				else
				{
					SetState(PlayerState.PlayerDotState);
					currentArea = null;
				}
			}
			else
			{
				nextArea.Remove(c);
			}
		}
		else if (c.CompareTag(Tags.PUSHPULL))
		{
			if (c.Equals(currentArea))
			{
				// PlayerDot is requested before the queue is checked, so even a following
				// push/pull zone leaves the pull mode; FixedUpdate asks for it again while grab is
				// held.
				SetState(PlayerState.PlayerDotState);
				if (nextArea.Count > 0)
				{
					currentArea = nextArea[0];
					nextArea.RemoveAt(0);
					if (!currentArea.CompareTag(Tags.PUSHPULL))
					{
						Collider t = currentArea;
						currentArea = null;
						pushPull = false;
						GameButtonsUIController.ShowCrouch();
						SetState();
						OnTriggerEnter(t);
					}
				}
				else
				{
					pushPull = false;

					GameButtonsUIController.ShowCrouch();
					SetState(PlayerState.PlayerDotState);
					currentArea = null;
				}
			}
			else
			{
				nextArea.Remove(c);
			}
		}
		else if (c.CompareTag(Tags.CLIMB))
		{
			if (c.Equals(currentArea))
			{
				if (nextArea.Count > 0)
				{
					currentArea = nextArea[0];
					nextArea.RemoveAt(0);
					// As for Slide, a queued zone of another kind is replayed from PlayerDot.
					if (!currentArea.CompareTag(Tags.CLIMB))
					{
						Collider t = currentArea;
						currentArea = null;
						SetState(PlayerState.PlayerDotState);
						SetState();
						OnTriggerEnter(t);
					}
				}
				else
				{
					SetState(PlayerState.PlayerDotState);
					currentArea = null;
				}
			}
			else
			{
				nextArea.Remove(c);
			}
		}
		else if (c.CompareTag(Tags.TOUCH))
		{
			if (c.Equals(currentArea))
			{
				SetState(PlayerState.PlayerDotState);
				if (nextArea.Count > 0)
				{
					currentArea = nextArea[0];
					nextArea.RemoveAt(0);
					if (!currentArea.CompareTag(Tags.TOUCH))
					{
						Collider t = currentArea;
						currentArea = null;
						inTouchArea = false;
						GameButtonsUIController.ShowCrouch();
						SetState();
						OnTriggerEnter(t);
					}
				}
				else
				{
					inTouchArea = false;
					GameButtonsUIController.ShowCrouch();
					SetState(PlayerState.PlayerDotState);
					currentArea = null;
				}
			}
			else
			{
				nextArea.Remove(c);
			}
		}
		else if (c.CompareTag(Tags.LOOK))
		{
			PlayerDot.instance.lookTarget = null;
		}
		else if (c.CompareTag(Tags.KITE))
		{
			SetState(PlayerState.PlayerDotState);
		}
	}

	/// <summary>
	/// Called from outside this class to enter or leave the touch mode.
	/// </summary>
	public void OnTouchEnter()
	{
		SetState(PlayerState.TouchState);
	}

	public void OnTouchExit()
	{
		SetState(PlayerState.PlayerDotState);
	}

	public void Update()
	{
		InputAction();
	}

	private void NewInput()
	{
		if (useJoystickOrKeyborad) ControllerInput();
		else NewTouchInput();
	}

	private void NewTouchInput()
	{
		// Last frame's wrappers go back to the pool before this frame's touches are wrapped, so
		// objects are reused rather than allocated each frame.
		foreach (MyTouch t in touches)
		{
			MyTouch.Save(t);
		}
		touches.Clear();
		for (int i = 0; i < Input.touchCount; i++)
		{
			touches.Add(MyTouch.Get(Input.GetTouch(i)));
		}
		foreach (MyTouch t in touches)
		{
			switch (t.phase)
			{
				case TouchPhase.Began:
					// A touch that starts in the left three quarters of the screen drives the
					// stick; one in the rightmost quarter acts as a button.
					if (t.position.x < w2 + w4) NewTouchLeft(t.position, t.fingerId);
					else NewTouchRight(t.position, t.fingerId);
					break;
				case TouchPhase.Moved:
					if (t.fingerId == prevLeft) NewMoveLeft(t.position);
					break;
				case TouchPhase.Stationary:
					if (t.fingerId == prevLeft) NewMoveLeft(t.position);
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
				default:
					// Releasing the stick finger recentres the pad and stops movement; releasing
					// the button finger clears every action flag.
					if (t.fingerId == prevLeft)
					{
						prevLeft = -1;
						relativePos.x = relativePos.y = w * fixedPositionMarginPercentage;
						move = Vector3.zero;
						lastDisp = 0f;
					}
					else if (t.fingerId == prevRight)
					{
						prevRight = -1;
						crouch = grab = jump = false;
					}
					break;
			}
		}
		GameButtonsUIController.UpdateStick(lastDisp, relativePos);
	}

	private void NewTouchLeft(Vector2 pos, int id)
	{
		// Only one stick finger counts; prevLeft is -1 when none is down. A fixed pad puts its
		// origin at the margin, otherwise at the point touched.
		if (prevLeft != -1) return;
		prevLeft = id;
		if (fixedPad)
		{
			relativePos.x = relativePos.y = w * fixedPositionMarginPercentage;
		}
		else
		{
			relativePos = pos;
		}
	}

	private void NewMoveLeft(Vector2 pos)
	{
		// Horizontal offset from the pad origin over half the pad range, clamped to -1..1. With a
		// 1000 px screen and sensitivity 0.1 the range is 50 px: 30 px right gives 0.6, 80 px
		// gives 1.
		float maxDis = pos.x - relativePos.x;
		float maxMagnitude = Screen.width * padSensitivity * 0.5f;
		float multi = lastDisp = Mathf.Clamp(maxDis / maxMagnitude, -1f, 1f);
		if (autoForward){
			multi = GetComponent<AutoPlayerController>().dir;
		}

		if (PlayerDot.instance.platform != null)
		{
			var moveVector = PlayerDot.instance.platform.GetRightVector(transform.position, multi);
			move = multi * moveVector;
		}
		else move = multi * cam.right;
		lookPos = transform.position + move * 100f;
		if (followFinger)
		{
			// With followFinger the origin is dragged so the finger stays at the range edge: at 80
			// px with a 50 px range the origin moves 30 px toward the finger.
			if (Mathf.Abs(maxDis) > maxMagnitude) relativePos.x += Mathf.Sign(maxDis) * (Mathf.Abs(maxDis) - maxMagnitude);
			relativePos.y = pos.y;
		}
	}

	private void NewTouchRight(Vector2 pos, int id)
	{
		// Touch y counts from the bottom, so only the lower half reacts. Beyond seven eighths of
		// the width is jump; between three quarters and seven eighths is grab inside a push/pull
		// or touch zone, else crouch.
		if (prevRight != -1 || pos.y > h2) return;
		prevRight = id;
		if (pos.x > w2 + w4 + w8)
		{
			jump = true;
		}
		else
		{
			grab = crouch = false;
			if (pushPull || inTouchArea)
				grab = true;
			else crouch = true;
		}
	}

	/// <summary>
	/// Clears both fingers, the pad, movement, every action flag and Unity's axis values at once.
	/// </summary>
	public void ResetInput()
	{
		prevLeft = prevRight = -1;
		relativePos.x = relativePos.y = w * fixedPositionMarginPercentage;
		move = Vector3.zero;
		grab = crouch = jump = false;
		Input.ResetInputAxes();
	}

	private void ControllerInput()
	{
		// Dividing by circleToSquare (0.7071) lets a diagonal reading of about 0.707 reach full value
		// 1 before the clamp.
		float x = Input.GetAxis("Horizontal")/Utiles.circleToSquare;
		x = Mathf.Clamp(x, -1, 1);
		if (autoForward){
			x = GetComponent<AutoPlayerController>().dir;
		}
		// The vertical axis is scaled like the horizontal one, so crouch starts when the raw value
		// falls below about -0.35.
		crouch = Input.GetKey(KeyCode.C) || Mathf.Min(Input.GetAxis("Vertical")/Utiles.circleToSquare, 1) < -0.5f;
		grab = Input.GetAxis("Pull") > 0;
		jump = Input.GetAxis("Jump") != 0;
		Vector3 moveVector;
		if (PlayerDot.instance.platform != null)
		{
			moveVector = PlayerDot.instance.platform.GetRightVector(transform.position, x);
			move = x * moveVector;
		}
		else move = x * cam.right;
		// With walkByDefault, Shift gives full speed and half otherwise; without it, Shift halves
		// the speed.
		float speedPercent = (walkByDefault ? (Input.GetKey(KeyCode.LeftShift) ? 1 : 0.5f) : (Input.GetKey(KeyCode.LeftShift) ? 0.5f : 1));
		move *= speedPercent;
		lookPos = transform.position + move * 100f;
	}

	/// <summary>
	/// Pooled copy of a touch; Get pops a stored instance or makes a new one, and Save returns it
	/// to the pool.
	/// </summary>
	private class MyTouch
	{
		static Stack<MyTouch> instanced = new Stack<MyTouch>();

		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;

		public void Set(Vector2 pos, TouchPhase p, int id)
		{
			position = pos;
			phase = p;
			fingerId = id;
		}

		public static MyTouch Get(Touch t)
		{
			return Get(t.position, t.phase, t.fingerId);
		}

		public static MyTouch Get(Vector2 pos, TouchPhase phase, int id)
		{
			MyTouch r = null;
			if (instanced.Count > 0)
			{
				r = instanced.Pop();
			}
			if (r == null)
			{
				r = new MyTouch();
			}
			r.Set(pos, phase, id);
			return r;
		}

		public static void Save(MyTouch t)
		{
			instanced.Push(t);
		}
	}

	/// <summary>
	/// Last stick value in -1..1, kept for the on-screen stick display.
	/// </summary>
	float lastDisp;

	int prevLeft = -1, prevRight = -1;
	Vector2 relativePos = Vector2.zero;

	List<MyTouch> touches = new List<MyTouch>();

	/// <summary>
	/// Screen sizes are read once when the component is created; nothing here reassigns them.
	/// </summary>
	float w = Screen.width;
	float w2 = Screen.width/2f;
	float w4 = Screen.width / 4f;
	float w8 = Screen.width / 8f;
	float h2 = Screen.height/2f;

	public void OnOptionsLoaded(OptionsGUI options)
	{
		useJoystickOrKeyborad = options.joystickOrKeyboard;
		fixedPad = options.fixedPad;
		followFinger = options.followFinger;
		// The option value is scaled down tenfold, so an option of 1 gives a pad sensitivity of
		// 0.1.
		padSensitivity = options.padSensitivity * 0.1f;
	}

	public void OnOptionsChanged(OptionsGUI options)
	{
		OnOptionsLoaded(options);
	}
}
