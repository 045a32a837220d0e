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
            StandIn.RemoveInvokes(this);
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

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
