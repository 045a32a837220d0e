// Stand-in for NGUI's UIToggle: a checkbox that keeps its value. Nothing is drawn.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public bool value;
}
