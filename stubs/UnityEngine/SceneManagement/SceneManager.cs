// Stand-in for UnityEngine.SceneManagement: the build list the host registers (StandIn.RegisterScene), loads by
// name or index, Single (destroys what DontDestroyOnLoad does not keep) or Additive. A load happens at the start
// of the next frame; an async load reaches progress 0.9 over three frames and activates when allowed, holding
// the loads queued after it. sceneLoaded fires after the new objects' Awake.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scene only wraps a SceneData reference, and every load or unload waits in one queue that
    /// Process works through one operation per frame, so an operation's progress and activation
    /// both decide when the operations behind it run.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    internal class SceneData
    {
        public readonly string name;
        public readonly int buildIndex;

        public SceneData(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name
        {
            get { return data?.name; }
        }

        public int buildIndex
        {
            get { return data?.buildIndex ?? -1; }
        }

        public GameObject[] GetRootGameObjects()
        {
            SceneData d = data;
            // Unity throws for a scene that is not loaded, but this stub never checks that and
            // returns whatever live root objects carry this scene's data.
            return StandIn.Objects.Where(go => go.sceneData == d && go.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        static readonly List<AsyncOperation> queue = new List<AsyncOperation>();
        static readonly List<SceneData> loaded = new List<SceneData>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager()
        {
            StandIn.Resetting += () =>
            {
                buildList.Clear();
                queue.Clear();
                loaded.Clear();
                sceneLoaded = null;
            };
        }

        public static Scene GetActiveScene()
        {
            return new Scene(StandIn.activeScene);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(IndexOf(sceneName), mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation op = LoadSceneAsync(sceneBuildIndex, mode);
            if (op != null) op.progress = 0.9f;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return LoadSceneAsync(IndexOf(sceneName), mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
                return null;
            }
            var op = new AsyncOperation(() => Load(sceneBuildIndex, mode));
            queue.Add(op);
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Unity refuses to unload the last loaded scene, but this stub queues it anyway, and
            // activeScene then stays on the unloaded scene.
            var op = new AsyncOperation(() => Unload(scene.data)) { progress = 0.9f };
            queue.Add(op);
            return op;
        }

        static int IndexOf(string sceneName)
        {
            return buildList.FindIndex(e => e.Key == sceneName);
        }

        /// <summary>At the start of a frame: advances the first queued operation, or activates it when it may.</summary>
        internal static void Process()
        {
            if (queue.Count == 0) return;
            AsyncOperation op = queue[0];
            if (op.progress < 0.9f)
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                return;
            }
            if (!op.allowSceneActivation) return;
            queue.RemoveAt(0);
            op.Finish();
        }

        static void Load(int index, LoadSceneMode mode)
        {
            var entry = buildList[index];
            var scene = new SceneData(entry.Key, index);
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in StandIn.Objects)
                {
                    if (go.sceneData != StandIn.dontDestroyScene && go.transform.parent == null) StandIn.DestroyNow(go);
                }
                loaded.Clear();
                StandIn.activeScene = scene;
            }
            loaded.Add(scene);
            StandIn.Log("scene loaded " + entry.Key + " (" + index + ")" + (mode == LoadSceneMode.Additive ? " additive" : ""));
            StandIn.Build(() =>
            {
                StandIn.loadingScene = scene;
                try
                {
                    entry.Value();
                }
                finally
                {
                    StandIn.loadingScene = null;
                }
            });
            sceneLoaded?.Invoke(new Scene(scene), mode);
        }

        static void Unload(SceneData scene)
        {
            if (scene == null) return;
            foreach (GameObject go in StandIn.Objects)
            {
                if (go.sceneData == scene && go.transform.parent == null) StandIn.DestroyNow(go);
            }
            loaded.Remove(scene);
            if (StandIn.activeScene == scene && loaded.Count > 0) StandIn.activeScene = loaded[0];
            StandIn.Log("scene unloaded " + scene.name);
        }
    }
}
