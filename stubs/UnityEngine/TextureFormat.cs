// Stand-in for UnityEngine's TextureFormat (Unity's values); Texture2D tells only RGB24 (no alpha)
// from the others when it writes a PNG.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }
}
