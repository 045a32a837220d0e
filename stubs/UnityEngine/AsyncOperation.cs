// Stand-in for UnityEngine.AsyncOperation: a scene load or unload the stand-in's frame loop advances.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        readonly Action perform;

        public float progress { get; internal set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation = true;

        internal AsyncOperation(Action perform)
        {
            this.perform = perform;
        }

        internal void Finish()
        {
            perform?.Invoke();
            progress = 1f;
            isDone = true;
        }
    }
}
