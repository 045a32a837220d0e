// Stand-in for NGUI's UIFont: a bitmap font is a component; scripts know it by its object's name.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
