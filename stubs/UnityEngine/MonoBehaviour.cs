// Stand-in for UnityEngine.MonoBehaviour: scripts, with Invoke and coroutines run by the stand-in's frame loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabledSent;

        public void Invoke(string methodName, float time)
        {
            StandIn.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            StandIn.RemoveInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            StandIn.RemoveInvokes(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return StandIn.HasInvoke(this, methodName);
        }

        public bool IsInvoking()
        {
            return StandIn.HasInvoke(this, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)StandIn.Call(this, methodName, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.StopRoutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
