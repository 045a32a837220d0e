/*
 * On Start, calls a static Java method through AndroidJavaObject to send a notification built from
 * the localized NotificationTitle and NotificationMessage strings.
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour {

	// Use this for initialization
	public void  Start () {
        AndroidJavaObject notifier = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
        // The final argument evaluates to 10800.
        notifier.CallStatic("sendNotification", Localization.Get("NotificationTitle"), string.Empty, Localization.Get("NotificationMessage"), 3600*3);

    }
}
