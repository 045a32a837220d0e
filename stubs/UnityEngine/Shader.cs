// Stand-in for UnityEngine's Shader: a named handle (Find gives one instance per name) and the table
// of global shader floats, which nothing reads but the scripts; the table clears on StandIn.Reset.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();

        static Shader()
        {
            StandIn.Resetting += () => { shaders.Clear(); globalFloats.Clear(); };
        }

        public static Shader Find(string name)
        {
            Shader s;
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                shaders[name] = s;
            }
            return s;
        }

        public static void SetGlobalFloat(string name, float value) { globalFloats[name] = value; }
    }
}
