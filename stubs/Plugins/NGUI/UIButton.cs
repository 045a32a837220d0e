// Stand-in for NGUI's UIButton: with no collider, NGUI's isEnabled is the component's enabled flag.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }
}
