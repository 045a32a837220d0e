// Stand-in for UnityEngine's MeshFilter: holds the Mesh of its object; `mesh` makes a copy of the
// shared mesh on first access, as Unity does.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        [System.NonSerialized] Mesh owned;

        public Mesh mesh
        {
            get
            {
                if (sharedMesh != null && sharedMesh != owned)
                    sharedMesh = owned = sharedMesh.Copy();
                return sharedMesh;
            }
            set { sharedMesh = owned = value; }
        }
    }
}
