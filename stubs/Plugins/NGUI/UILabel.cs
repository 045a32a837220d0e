// Stand-in for NGUI's UILabel: a label that keeps its text and its bitmap font. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public UIFont bitmapFont;
}
