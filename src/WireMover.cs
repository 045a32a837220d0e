using UnityEngine;

/// <summary>
/// While enabled, moves its transform along direction (world space) at speed units per second.
/// </summary>
public class WireMover : MonoBehaviour
{
    public Vector3 direction = Vector3.right;
    public float speed = 1.0f;

    void Update()
    {
        transform.position += direction * (speed * Time.deltaTime);
    }
}
