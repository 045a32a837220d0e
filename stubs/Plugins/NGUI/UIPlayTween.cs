// Stand-in for NGUI's UIPlayTween: there is no animation; playing forward shows the tween target,
// playing back hides it, and each play is logged.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    /// <summary>The object the tween plays on; this object when none is set, as in NGUI.</summary>
    public GameObject tweenTarget;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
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
