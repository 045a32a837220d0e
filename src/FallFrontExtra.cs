/*
 * Falling state that sets the player's local x and y every physics step instead of simulating
 * physics. It maps the Camera3D controller's position linearly between minPos and maxPos. Start
 * puts the Animator in its custom fall state and makes the Rigidbody kinematic so physics stops
 * moving it.
 */
using UnityEngine;
using UnityEngine.Events;

public class FallFrontExtra : ExtrasState
{
    Camera3D controller;
    Transform cam;
    Vector3 acceleration
    {
        get
        {
            if (controller == null)
                controller = cam.GetComponentInChildren<Camera3D>();

            // Maps controller x and y from -0.6666667..0.6666667 onto 0..1: x=0.3333333 gives 0.5,
            // then 1.5, then 0.75.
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

        // Lerp clamps its factor, so controller values past the range stop at minPos or maxPos.
        pos.x = Mathf.Lerp(minPos.x, maxPos.x, acc.x);
        pos.y = Mathf.Lerp(minPos.y, maxPos.y, acc.y);

        pos.z = 0;
        transform.localPosition = pos;
    }
}
