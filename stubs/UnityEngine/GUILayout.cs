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

        public static void Label(string text, params GUILayoutOption[] options) { }

        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
    }

    /// <summary>A layout size request; kept, though there is no layout to use it.</summary>
    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly float value;

        internal GUILayoutOption(string kind, float value)
        {
            this.kind = kind;
            this.value = value;
        }
    }
}
