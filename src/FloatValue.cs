/*
 * Holds one float, one string and one int as public fields, with no behavior.
 */
using UnityEngine;

public class FloatValue : MonoBehaviour {

    public float value;
    public string stringValue;
    public int intValue;
}
