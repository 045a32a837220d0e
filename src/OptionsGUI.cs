using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player options, loaded from PlayerPrefs in Awake with the field values as defaults. Listeners
/// get OnOptionsLoaded at once if the options are loaded, else when they load.
/// </summary>
public class OptionsGUI : MonoBehaviour
{
	public bool highlightObjects = true;
	public bool joystickOrKeyboard = true;
	public bool fixedPad = true;
	public bool followFinger;
	public float padSensitivity = 1f;

	/// <summary>
	/// The languages ChangeLocale accepts, in index order.
	/// </summary>
	private static readonly string[] languages = { "English", "French", "German", "Italian", "Portuguese", "Spanish", "Japanese", "Russian" };

	private static OptionsGUI loaded;
	private static List<IOptions> listeners = new List<IOptions>();

	void Awake()
	{
		highlightObjects = PlayerPrefs.GetInt("HighlightObjects", highlightObjects ? 1 : 0) == 1;
		joystickOrKeyboard = PlayerPrefs.GetInt("JoystickOrKeyboard", joystickOrKeyboard ? 1 : 0) == 1;
		fixedPad = PlayerPrefs.GetInt("FixedPad", fixedPad ? 1 : 0) == 1;
		followFinger = PlayerPrefs.GetInt("FollowFinger", followFinger ? 1 : 0) == 1;
		padSensitivity = PlayerPrefs.GetFloat("PadSensitivity", padSensitivity);

		loaded = this;
		foreach (IOptions listener in listeners)
		{
			listener.OnOptionsLoaded(this);
		}
		listeners.Clear();
	}

	public static void AddOnOptionsListener(IOptions listener)
	{
		if (loaded)
		{
			listener.OnOptionsLoaded(loaded);
		}
		else
		{
			listeners.Add(listener);
		}
	}

	/// <summary>
	/// The index of language among the eight ChangeLocale accepts, or -1 for any other.
	/// </summary>
	public static int GetLanguageIndex(string language)
	{
		return Array.IndexOf(languages, language);
	}
}
