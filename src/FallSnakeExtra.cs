/*
 * Kinematic falling state driven by the camera controller rather than by forces. Each physics
 * step, the Camera3D position is turned into a 0..1 factor per axis and the player's local x and y
 * are lerped between minPos and maxPos. Start sets the Animator's custom and fall flags.
 */
using UnityEngine;
using UnityEngine.Events;

public class FallSnakeExtra : ExtrasState
{
    Camera3D controller;
    Transform cam;
    Vector3 acceleration
    {
        get
        {
            if (controller == null)
                controller = cam.GetComponentInChildren<Camera3D>();

            // A controller at -0.6666667 maps to 0 and one at 0.6666667 maps to 1; the centre
            // gives 0.5.
            var result = new Vector3(controller.position.x, controller.position.y, 0) / 0.6666667f;
            result += Vector3.one;
            result /= 2;
            result.z = 0;

            return result;
        }
    }

    public Vector2 minPos, maxPos;

    public float moveSpeed = 5;

    void Start()
    {
        cam = Camera.main.transform.parent;

        var anim = GetComponent<Animator>();

        anim.SetBool(PlayerDot.HashPara.customState, true);
        anim.SetBool(PlayerDot.HashPara.fall, true);

        var rig = GetComponent<Rigidbody>();
        rig.isKinematic = true;
    }

    public override void Move()
    {
        var acc = acceleration;
        var pos = transform.localPosition;

        // Because Lerp clamps, the player never leaves the minPos–maxPos rectangle.
        pos.x = Mathf.Lerp(minPos.x, maxPos.x, acc.x);
        pos.y = Mathf.Lerp(minPos.y, maxPos.y, acc.y);

        pos.z = 0;
        transform.localPosition = pos;
    }
}
