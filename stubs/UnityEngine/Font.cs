// Stand-in for UnityEngine's Font: a named asset; there are no glyphs to draw.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }
}
