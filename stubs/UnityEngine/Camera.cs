// Stand-in for UnityEngine's Camera: keeps its settings and target; Render draws nothing (its target
// stays the blank black it reads as). `main` is the first enabled Camera on an active object tagged
// "MainCamera", as in Unity.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (var go in StandIn.Objects)
                {
                    if (!go.activeInHierarchy || !go.CompareTag("MainCamera"))
                        continue;
                    var cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                        return cam;
                }
                return null;
            }
        }

        /// <summary>There is no scene drawing: the target is only cleared, and it is already blank.</summary>
        public void Render() { }
    }
}
