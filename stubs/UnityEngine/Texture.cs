// Stand-in for UnityEngine's Texture: a named image of a size; nothing is uploaded to a GPU.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
