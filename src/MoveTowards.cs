using UnityEngine;

/// <summary>
/// Moves its transform toward target at speed units per second while enabled.
/// </summary>
public class MoveTowards : MonoBehaviour
{
    public Transform target;
    public float speed = 1;

    void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.fixedDeltaTime);
    }
}
