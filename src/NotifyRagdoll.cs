/*
 * On the end notification, disables the ragdoll through the shared RagdollHelper instance when one
 * exists. Other notifications do nothing.
 */
using UnityEngine;

public class NotifyRagdoll : MonoBehaviour, INotify {

	#region INotify implementation
	public void OnEnd () {
		if(RagdollHelper.instance != null)
		{
			RagdollHelper.instance.DisableRagdoll();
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
