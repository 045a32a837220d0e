// Stand-in for NGUI's UITexture: keeps the texture it shows. Nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}
