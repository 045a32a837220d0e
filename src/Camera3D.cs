using UnityEngine;

/// <summary>
/// Follows the device's tilt: normalPosition is the tilt clamped to 2/3 on each axis, position
/// follows it smoothly and moves the camera from where it started by position * range.
/// </summary>
public class Camera3D : MonoBehaviour
{
    public float smooth = 5;
    public float range = 1;

    public Vector2 normalPosition;
    public Vector2 position;

    Vector3 startPosition;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        float limit = 2 / 3f;
        normalPosition.x = Mathf.Clamp(Utiles.GetAccelerationX(), -limit, limit);
        normalPosition.y = Mathf.Clamp(Input.acceleration.y, -limit, limit);

        position = Vector2.Lerp(position, normalPosition, smooth * Time.deltaTime);

        transform.localPosition = startPosition + new Vector3(position.x, position.y, 0) * range;
    }
}
