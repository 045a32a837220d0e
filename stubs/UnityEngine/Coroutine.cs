// Stand-in for Unity's coroutines and yield instructions: a coroutine runs to its first yield at once, then the
// frame loop resumes it: null and WaitForSeconds (scaled time) after Update, CustomYieldInstruction once it stops
// waiting, AsyncOperation once done, a nested IEnumerator or Coroutine once it ends, WaitForEndOfFrame at the end
// of the frame. Deactivating or destroying the owner stops its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeAt;
        int yieldFrame;
        bool yieldedAtEndOfFrame;
        internal bool done;

        static Coroutine()
        {
            StandIn.Resetting += () => running.Clear();
        }

        Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            stack.Push(root);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            running.Add(c);
            c.Step(false);
            return c;
        }

        /// <summary>Resumes the coroutines whose wait is over; endOfFrame picks the WaitForEndOfFrame pass.</summary>
        internal static void RunAll(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (!Object.IsAlive(c.owner)) c.done = true;
                else if (c.Ready(endOfFrame)) c.Step(endOfFrame);
            }
            running.RemoveAll(c => c.done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running) if (c.owner == owner) c.done = true;
        }

        internal void Stop()
        {
            done = true;
        }

        bool Ready(bool endOfFrame)
        {
            if (waitingOn is WaitForEndOfFrame) return endOfFrame && !(yieldedAtEndOfFrame && yieldFrame == Time.frameCount);
            if (endOfFrame || yieldFrame >= Time.frameCount) return false;
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        void Step(bool endOfFrame)
        {
            while (!done)
            {
                if (stack.Count == 0)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = y;
                yieldFrame = Time.frameCount;
                yieldedAtEndOfFrame = endOfFrame;
                if (y is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
                return;
            }
        }
    }
}
