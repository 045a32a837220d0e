// Stand-in for UnityEngine's CanvasGroup: keeps interactable for the scripts that read it; nothing is
// drawn or raycast.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
    }
}
