/*
 * On a start or end notification, loads levelName through the loading screen, as the onStart and
 * onEnd flags allow. The load happens at once or after delay seconds.
 */
using UnityEngine;

public class NotifyLoadScene : MonoBehaviour, INotify
{
	public string levelName;
	public bool onStart;
	public bool onEnd = true;
	public float delay;

    private void LoadScene()
    {
		LoadingScreen.instance.LoadLevel(levelName);
    }

	private void Notify()
	{
		// A delay shorter than one 60 Hz frame (about 0.0167 s) loads at once instead of going
		// through Invoke.
		if (delay >= 1 / 60.0f)
            Invoke("LoadScene", delay);
        else
            LoadScene();
	}

	public void OnStart()
	{
		if (onStart)
			Notify();
	}

	public void OnEnd()
	{
		if (onEnd)
			Notify();
	}

	public void OnReturn()
	{
	}

	public void OnCancel()
	{
	}

	public void OnExit()
	{
	}
}
