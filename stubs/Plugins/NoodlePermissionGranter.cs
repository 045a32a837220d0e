// Stand-in for the NoodlePermissionGranter plug-in (Android runtime permissions): a desktop asks for
// no runtime permission, so every request is answered as granted, at once, through the callback.
using System;
using UnityEngine;

public static class NoodlePermissionGranter
{
    public enum NoodleAndroidPermission
    {
        WRITE_EXTERNAL_STORAGE
    }

    public static event Action<bool> PermissionRequestCallback;

    static NoodlePermissionGranter()
    {
        StandIn.Resetting += () => PermissionRequestCallback = null;
    }

    public static void GrantPermission(NoodleAndroidPermission permission)
    {
        StandIn.Log("permission " + permission + " granted: no runtime permission on a desktop");
        if (PermissionRequestCallback != null)
        {
            PermissionRequestCallback(true);
        }
    }
}
