// Stand-in for UnityEngine.Behaviour: a component that can be enabled; a MonoBehaviour gets OnEnable/OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (this is MonoBehaviour mb) StandIn.EnabledChanged(mb);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledField && gameObject.activeInHierarchy; }
        }
    }
}
