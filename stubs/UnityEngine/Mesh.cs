// Stand-in for UnityEngine's Mesh: keeps its bounds; there are no vertices, and nothing is uploaded or drawn.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }
}
