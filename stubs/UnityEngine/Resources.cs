// Stand-in for UnityEngine.Resources: prefabs the host registers (StandIn.CreatePrefab) and text assets read from
// the Resources folder next to the build output (src/Resources/ is copied there).
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources");
                string file = Directory.Exists(dir)
                    ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault()
                    : null;
                return file == null ? null : (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            return StandIn.LoadPrefab(path) as T;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation(null);
            op.Finish();
            return op;
        }
    }
}
