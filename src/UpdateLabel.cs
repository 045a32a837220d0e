/*
 * Shows the latest distance from ExtrasEventsManager.OnUpdateDistance in a UILabel on the same
 * object; it subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class UpdateLabel : MonoBehaviour
{
    UILabel label;

    void Start()
    {
        label = GetComponent<UILabel>();
        ExtrasEventsManager.OnUpdateDistance += OnUpdateDistance;
    }

    void OnUpdateDistance(int value)
    {
        label.text = string.Format("{0}", value);
    }

    void OnDestroy()
    {
        ExtrasEventsManager.OnUpdateDistance -= OnUpdateDistance;
    }
}
