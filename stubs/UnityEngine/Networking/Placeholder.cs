// Stand-in for the UnityEngine.Networking namespace: a script writes `using UnityEngine.Networking;`
// but calls nothing of it, and C# refuses a `using` of a namespace with no types, so this one empty
// type is all there is.
namespace UnityEngine.Networking
{
    internal static class Placeholder
    {
    }
}
