// Stand-in for UnityEngine's Material: keeps its render queue and named float and colour
// properties; nothing is drawn with it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        int queue = -1;
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// <summary>
        /// Only the shader's name is kept here; a Unity material keeps the shader and takes its
        /// properties' default values from it.
        /// </summary>
        public Material(Shader shader)
        {
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            queue = source.queue;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
        }

        /// <summary>-1 (the default) means the shader's queue, 2000 (Geometry) here.</summary>
        public int renderQueue
        {
            get { return queue == -1 ? 2000 : queue; }
            set { queue = value; }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return floats.TryGetValue(name, out v) ? v : 0f;
        }

        public void SetColor(string name, Color value) { colors[name] = value; }

        public Color GetColor(string name)
        {
            Color c;
            return colors.TryGetValue(name, out c) ? c : Color.white;
        }
    }
}
