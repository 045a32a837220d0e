// Stand-in for UnityEngine's MeshRenderer: a Renderer (materials and enabled flag) that draws nothing.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
