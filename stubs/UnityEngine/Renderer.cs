// Stand-in for UnityEngine's Renderer: there is no renderer, so it only keeps its enabled flag and its
// materials. Reading `material` makes this renderer its own copy of the shared material, as Unity does.
namespace UnityEngine
{
    public class Renderer : Component
    {
        bool isEnabled = true;
        Material[] mats = new Material[0];
        [System.NonSerialized] Material owned;   // this renderer's own copy; an Instantiate copy makes its own

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public bool forceRenderingOff;   // hides the renderer and keeps it enabled; the stand-in draws nothing either way

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { SetFirst(value); }
        }

        public Material material
        {
            get
            {
                if (sharedMaterial != null && sharedMaterial != owned)
                {
                    owned = new Material(sharedMaterial);
                    SetFirst(owned);
                }
                return sharedMaterial;
            }
            set
            {
                owned = value;
                SetFirst(value);
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])mats.Clone(); }
            set { mats = value == null ? new Material[0] : (Material[])value.Clone(); owned = null; }
        }

        // Replaces the array rather than writing into it: an Instantiate copy may share the old one.
        void SetFirst(Material m)
        {
            var copy = mats.Length > 0 ? (Material[])mats.Clone() : new Material[1];
            copy[0] = m;
            mats = copy;
        }
    }
}
