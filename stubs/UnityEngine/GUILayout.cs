// Stand-in for UnityEngine's GUILayout: nothing is laid out or drawn; Button reports the host's click
// on its caption as GUI.Button does, and the layout groups and options do nothing.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Clicked(text);
        }

        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    /// <summary>A layout size request; there is no layout to use it.</summary>
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }
}
