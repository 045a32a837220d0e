using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player options, loaded from PlayerPrefs in Awake with the field values as defaults. Listeners
/// get OnOptionsLoaded at once if the options are loaded, else when they load, and OnOptionsChanged
/// when the options screen changes one; a change is saved under the key it is loaded from.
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
		foreach (IOptions listener in Listeners())
		{
			listener.OnOptionsLoaded(this);
		}
	}

	public static void AddOnOptionsListener(IOptions listener)
	{
		listeners.Add(listener);
		if (loaded)
		{
			listener.OnOptionsLoaded(loaded);
		}
	}

	// The options screen's toggles and slider.
	public void SetHighlightObjects(bool value)
	{
		highlightObjects = value;
		Save("HighlightObjects", value);
	}

	public void SetJoystickOrKeyboard(bool value)
	{
		joystickOrKeyboard = value;
		Save("JoystickOrKeyboard", value);
	}

	public void SetFixedPad(bool value)
	{
		fixedPad = value;
		Save("FixedPad", value);
	}

	public void SetFollowFinger(bool value)
	{
		followFinger = value;
		Save("FollowFinger", value);
	}

	public void SetPadSensitivity(float value)
	{
		padSensitivity = value;
		PlayerPrefs.SetFloat("PadSensitivity", value);
		Changed();
	}

	private void Save(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		Changed();
	}

	private void Changed()
	{
		foreach (IOptions listener in Listeners())
		{
			listener.OnOptionsChanged(this);
		}
	}

	/// <summary>
	/// The listeners still alive: those of an unloaded scene are dropped.
	/// </summary>
	private static List<IOptions> Listeners()
	{
		listeners.RemoveAll(l => l as MonoBehaviour == null);
		return listeners;
	}

	/// <summary>
	/// The index of language among the eight ChangeLocale accepts, or -1 for any other.
	/// </summary>
	public static int GetLanguageIndex(string language)
	{
		return Array.IndexOf(languages, language);
	}
}
