// Stand-in for UnityEngine's MeshFilter: holds the Mesh of its object.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }
}
