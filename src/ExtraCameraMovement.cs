/*
 * Keeps the camera rig on its target every LateUpdate. Through the static SwitchView, gameplay
 * states set a new view axis and offset and cross-fade the rig's Animator to a named state.
 * CalculateDifference stores the offset point relative to the target as if the target were
 * unrotated, along with an inverted axis mask.
 */
using UnityEngine;
using System;

public class ExtraCameraMovement : MonoBehaviour
{
    static ExtraCameraMovement instance;
    public float transitionTime = 1;
    public Transform target;
    public float moveSpeed;

    Action action;
    Vector3 currentDifference;
    Vector3 axis;
    Vector3 offset;
    Vector3 forward;
    Vector3 up;

    Vector3 invertedAxis;

    Animator anim;

    void Awake()
    {
        // SwitchView drives whichever instance ran Awake last.
        instance = this;
        anim = GetComponent<Animator>();
        CalculateDifference();
    }

    void LateUpdate()
    {
        transform.position = target.position;
    }

    void CalculateDifference()
    {
        var rot = target.rotation;
        // Zeroing the rotation for a moment makes InverseTransformPoint ignore how the target is
        // turned; the rotation is restored on the next lines.
        target.rotation = Quaternion.identity;
        currentDifference = target.InverseTransformPoint(transform.position + transform.TransformDirection(offset));
        target.rotation = rot;

        invertedAxis = GetInvertedAxis(axis);
    }

    Vector3 GetInvertedAxis(Vector3 axis)
    {
        // Flips a 0/1 mask in each component: (1,0,1) becomes (0,1,0).
        return axis * -1 + Vector3.one;
    }

    public static void SwitchView(Vector3 axis, Vector3 offset, string animName)
    {
        instance.axis = axis;
        instance.offset = offset;
        instance.anim.CrossFade(animName, instance.transitionTime);
        instance.CalculateDifference();
    }
}
