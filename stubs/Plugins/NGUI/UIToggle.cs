// Stand-in for NGUI's UIToggle: a checkbox that keeps its value; a click (NGUI's OnClick message) flips it.
// Nothing is drawn.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public bool value;

    void OnClick()
    {
        value = !value;
    }
}
