// Stand-in for UnityEngine's AnimatorStateInfo: what an Animator says about its current state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; }
        public int fullPathHash { get; }
        /// <summary>Time in the state over its length: 2.5 is halfway through the third time round.</summary>
        public float normalizedTime { get; }
        public float length { get; }

        internal AnimatorStateInfo(int shortNameHash, int fullPathHash, float normalizedTime, float length)
        {
            this.shortNameHash = shortNameHash;
            this.fullPathHash = fullPathHash;
            this.normalizedTime = normalizedTime;
            this.length = length;
        }

        /// <summary>True for the state's name or its full path ("Base Layer.Name").</summary>
        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == shortNameHash || hash == fullPathHash;
        }
    }
}
