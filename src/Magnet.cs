using UnityEngine;

/// <summary>
/// A magnet's polarity state (0 off): SetState switches it and lets its MagnetSound sound the change.
/// </summary>
[RequireComponent(typeof(MagnetSound))]
public class Magnet : MonoBehaviour
{
    public int state;

    public void SetState(int next)
    {
        GetComponent<MagnetSound>().PlaySound(state, next);
        state = next;
    }
}
