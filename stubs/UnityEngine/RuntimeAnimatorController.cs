// Stand-in for UnityEngine's RuntimeAnimatorController: in Unity the compiled state machine of an Animator
// Controller asset. Here the host or a test builds it with the stand-in-only methods below: one layer of states
// (the first added is the default state), transitions on trigger or bool parameters, and the
// StateMachineBehaviours, which every Animator using the controller gets its own copies of.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal class State
        {
            internal string name, next, machine;
            internal float length;
            internal int shortHash, fullHash;
        }

        internal class Transition
        {
            internal string from, parameter, to;
            internal float duration;
        }

        internal readonly List<State> states = new List<State>();
        internal readonly List<Transition> transitions = new List<Transition>();
        internal readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        /// <summary>
        /// Stand-in only. Adds a state lasting length seconds (at speed 1). When its normalized time reaches 1 it
        /// goes on to the state next; without next it stays (its normalized time keeps growing, as in Unity). A
        /// state given a machine belongs to that sub-state machine: going into the machine from a state outside
        /// it sends OnStateMachineEnter, going out of it OnStateMachineExit.
        /// </summary>
        public void AddState(string name, float length, string next = null, string machine = null)
        {
            string path = "Base Layer." + (machine == null ? "" : machine + ".") + name;
            states.Add(new State
            {
                name = name, length = length, next = next, machine = machine,
                shortHash = Animator.StringToHash(name), fullHash = Animator.StringToHash(path)
            });
        }

        /// <summary>
        /// Stand-in only. Goes from the state from (null: from any state) to the state to when the trigger
        /// parameter is set (the trigger is used up) or the bool parameter is true (and to is not the current
        /// state). The first matching transition, in the order added, is taken; IsInTransition is true for
        /// duration seconds after it.
        /// </summary>
        public void AddTransition(string from, string parameter, string to, float duration = 0f)
        {
            transitions.Add(new Transition { from = from, parameter = parameter, to = to, duration = duration });
        }

        /// <summary>Stand-in only. The behaviour gets the callbacks of every state of the controller.</summary>
        public void AddBehaviour(StateMachineBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }
    }
}
