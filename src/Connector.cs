using UnityEngine;

/// <summary>
/// OnActivatorEnter connects it. OnActivatorRestart disconnects a connected one: it stays
/// Disconnecting for disconnectTime seconds, then Disconnected.
/// </summary>
public class Connector : MonoBehaviour, IActivable
{
    public enum ConnectionState
    {
        Disconnected,
        Connected,
        Disconnecting
    }

    public ConnectionState state;
    public float disconnectTime = 1.0f;

    public void OnActivatorEnter()
    {
        CancelInvoke();
        state = ConnectionState.Connected;
    }

    public void OnActivatorRestart()
    {
        if (state != ConnectionState.Connected)
            return;

        state = ConnectionState.Disconnecting;
        Invoke("Disconnect", disconnectTime);
    }

    void Disconnect()
    {
        state = ConnectionState.Disconnected;
    }
}
