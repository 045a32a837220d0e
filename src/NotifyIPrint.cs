/*
 * Implements INotify explicitly, so these handlers are reachable only through an INotify
 * reference, and each has an empty body.
 */
using UnityEngine;

public class NotifyIPrint : MonoBehaviour, INotify {

	public bool onStart;
	public bool onEnd;
	public bool onReturn;
	public bool onCancel;
	public bool onExit;

	#region INotify implementation

	void INotify.OnStart () {
	}

	void INotify.OnEnd () {
	}

	void INotify.OnReturn () {
	}

	void INotify.OnCancel () {
	}

	void INotify.OnExit () {
	}

	#endregion
}
