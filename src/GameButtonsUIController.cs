using UnityEngine;

/// <summary>
/// The on-screen touch controls: the action button (grab or crouch) and the stick. Without an
/// instance in the scene the static calls do nothing.
/// </summary>
public class GameButtonsUIController : MonoBehaviour
{
	public GameObject grab, crouch;
	public Transform stick, knob;
	/// <summary>
	/// How far the knob moves from the stick's centre at full displacement.
	/// </summary>
	public float knobRange = 50f;

	private static GameButtonsUIController instance;

	void Awake()
	{
		instance = this;
	}

	public static void ShowGrab()
	{
		Show(true);
	}

	public static void ShowCrouch()
	{
		Show(false);
	}

	private static void Show(bool showGrab)
	{
		if (instance)
		{
			instance.grab.SetActive(showGrab);
			instance.crouch.SetActive(!showGrab);
		}
	}

	/// <summary>
	/// Places the stick at origin and its knob at displacement (-1 to 1) along x.
	/// </summary>
	public static void UpdateStick(float displacement, Vector2 origin)
	{
		if (instance)
		{
			instance.stick.position = origin;
			instance.knob.localPosition = Vector3.right * displacement * instance.knobRange;
		}
	}
}
