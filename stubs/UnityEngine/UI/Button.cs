// Stand-in for UnityEngine.UI's Button: a component scripts refer to; there is no pointer input, so the host's
// clicks go to objects by SendMessage instead.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}
