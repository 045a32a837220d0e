/*
 * Tracks how far the target travels vertically and broadcasts the running total each frame through
 * ExtrasEventsManager.UpdateDistance. On destroy it saves the total to PlayerPrefs as the record
 * if it beats the stored one. This object is placed below its parent at the record distance to
 * mark the old best.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtrasDistance : MonoBehaviour
{
    const string keyDistance = "extrasDistanceLevel1";

    public int record;
    public float currentDistance;
    public Transform canvas;
    public Text text;
    public Transform target;

    Transform lastPosition;
    Transform cam;

    void Start()
    {
        record = PlayerPrefs.GetInt(keyDistance, 0);

        // A record of 250 gives localPosition (0,-250,0); with no record the marker is parked 100
        // units up.
        transform.localPosition = record != 0 ? Vector3.down * record : Vector3.up * 100;
        text.text = string.Format("{0}", record);

        // The helper sits under RuntimeObjectHolder, so a floating-origin shift moves it together
        // with the target.
        lastPosition = new GameObject("Last Position").transform;
        lastPosition.parent = RuntimeObjectHolder.instance;
        lastPosition.position = target.position;
        cam = Camera.main.transform.parent;
    }
    void Update()
    {
        // Motion in either direction adds to the total: going from y=10 to y=7 adds 3.
        currentDistance += Mathf.Max(Mathf.Abs(target.position.y - lastPosition.position.y), 0);
        lastPosition.position = target.position;

        // Keeps the label facing the same way as the camera rig.
        canvas.rotation = cam.rotation;

        ExtrasEventsManager.UpdateDistance((int)currentDistance);
    }
    void OnDestroy()
    {
        // Truncated, so fractions of a unit are dropped before comparing.
        var distance = (int)currentDistance;
        if (distance > record)
            PlayerPrefs.SetInt(keyDistance, distance);
    }

    [EditorButton]
    void DeleteRecord()
    {
        PlayerPrefs.DeleteKey(keyDistance);
    }
}
