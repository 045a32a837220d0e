// Stand-in for UnityEngine.Events: scripts import the namespace but call nothing of it, so only UnityAction is
// here to keep the namespace.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
