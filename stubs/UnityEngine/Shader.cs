// Stand-in for UnityEngine's Shader: nothing is drawn here, so SetGlobalFloat keeps nothing.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static void SetGlobalFloat(string name, float value) { }
    }
}
