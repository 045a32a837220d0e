// Stand-in for UnityEngine's immediate-mode GUI: nothing is drawn. A button reports a click when its
// caption is the one the host clicked (StandIn.ClickGUI sets pendingClick; the core clears it after
// each OnGUI pass); the first such button takes the click.
namespace UnityEngine
{
    public static class GUI
    {
        internal static string pendingClick;

        static GUI()
        {
            StandIn.Resetting += () => pendingClick = null;
        }

        public static bool Button(Rect position, string text)
        {
            return Clicked(text);
        }

        internal static bool Clicked(string caption)
        {
            if (pendingClick == null || pendingClick != caption)
                return false;
            pendingClick = null;
            return true;
        }
    }
}
