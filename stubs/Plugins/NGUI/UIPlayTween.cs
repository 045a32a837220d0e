// Stand-in for NGUI's UIPlayTween: there is no animation; playing forward shows the tween target,
// playing back hides it, and each play is logged. As in NGUI, playDirection Reverse plays the other way and
// Toggle plays the target back when it is shown and forward when it is hidden.
using UnityEngine;

namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class UIPlayTween : MonoBehaviour
{
    /// <summary>The object the tween plays on; this object when none is set, as in NGUI.</summary>
    public GameObject tweenTarget;
    public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        if (playDirection == AnimationOrTween.Direction.Toggle) forward = !go.activeSelf;
        else if (playDirection == AnimationOrTween.Direction.Reverse) forward = !forward;
        StandIn.Log("tween " + go.name + (forward ? " forward" : " back"));
        go.SetActive(forward);
    }

    /// <summary>No tween progress is kept, so there is nothing to rewind: it only logs.</summary>
    public void ResetToBeginning(bool includeChildren)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        StandIn.Log("tween " + go.name + " reset");
    }
}
