// Stand-in for UnityEngine.UI's Text: keeps its text and font; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }
}
