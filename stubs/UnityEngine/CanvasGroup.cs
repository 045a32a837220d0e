// Stand-in for UnityEngine's CanvasGroup: keeps alpha, interactable and blocksRaycasts for the
// scripts that read them; nothing is drawn or raycast.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
