// Stand-in for UnityEngine.UI's Graphic: the base of the UI elements; nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
    }
}
