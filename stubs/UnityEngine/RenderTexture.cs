// Stand-in for UnityEngine's RenderTexture: a target size only. No camera draws anything, so it holds
// no pixels and reads as black (see Texture2D.ReadPixels). `active` clears on StandIn.Reset.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        static RenderTexture()
        {
            StandIn.Resetting += () => active = null;
        }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        /// <summary>Unity returns it to a pool; here nothing is pooled and the garbage collector frees it.</summary>
        public static void ReleaseTemporary(RenderTexture temp) { }
    }
}
