// Stand-in for UnityEngine.Events: scripts import the namespace but call nothing of it, so it holds one internal
// type only to keep the namespace.
namespace UnityEngine.Events
{
    internal delegate void UnityAction();
}
