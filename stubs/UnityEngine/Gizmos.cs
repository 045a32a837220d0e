// Stand-in for UnityEngine's Gizmos: gizmos are drawn only in the editor, which never runs here, so
// the draw calls do nothing; color and matrix are kept for code that saves and restores them.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
