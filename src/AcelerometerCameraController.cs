using UnityEngine;

/// <summary>
/// Turns the camera from its start rotation with the accelerometer, a full tilt (1) giving
/// MAX_ANGLE degrees.
/// </summary>
public class AcelerometerCameraController : MonoBehaviour
{
    public float MAX_ANGLE = 45;

    Quaternion startRotation;

    void Start()
    {
        startRotation = transform.localRotation;
    }

    void Update()
    {
        Vector3 acc = Input.acceleration;
        float x = Mathf.Clamp(acc.x, -1, 1) * MAX_ANGLE;
        float y = Mathf.Clamp(acc.y, -1, 1) * MAX_ANGLE;

        transform.localRotation = startRotation * Quaternion.Euler(-y, x, 0);
    }
}
