// Stand-in for UnityEngine.UI's Button: interactable and its onClick event, which a click would
// invoke; there is no pointer input, so the host's clicks go to objects by SendMessage instead.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
