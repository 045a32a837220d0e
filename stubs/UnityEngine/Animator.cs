// Stand-in for UnityEngine's Animator: in Unity it plays animation clips through an animator controller. Here
// nothing is posed: once a frame (UpdateAll, after Update) every enabled Animator on an active object runs its
// RuntimeAnimatorController's one layer of states: it starts in the default state, then takes, in this order,
// a Play/CrossFade asked for since the last frame, the first transition whose trigger is set or bool is true, or
// the current state's next state once its normalized time reaches 1; then its time advances by the frame's
// scaled time times speed and the behaviours get OnStateUpdate. A change calls OnStateExit on the old state, then
// OnStateMachineExit/Enter when it leaves or enters a sub-state machine, then OnStateEnter on the new one, at once
// (in Unity the exit comes when a cross-fade ends); a cross-fade only makes IsInTransition true for its time.
// Parameters are only stored: no field of any object is animated. State changes and triggers are logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using State = UnityEngine.RuntimeAnimatorController.State;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;

        /// <summary>Names by hash, for the log.</summary>
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, float> damping = new Dictionary<int, float>();
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        readonly HashSet<int> triggers = new HashSet<int>();
        readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        [NonSerialized] RuntimeAnimatorController built;
        [NonSerialized] State state, asked;
        [NonSerialized] float time, fade, askedTime, askedFade;

        /// <summary>A 32-bit FNV-1a hash of the UTF-8 name: the same for the same name in every run.</summary>
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) h = (h ^ b) * 16777619;
            names[(int)h] = name;
            return (int)h;
        }

        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => floats.TryGetValue(id, out float v) ? v : 0f;
        public void SetFloat(int id, float value) => floats[id] = value;

        /// <summary>Moves the value toward value as Mathf.SmoothDamp does, over about dampTime seconds.</summary>
        public void SetFloat(int id, float value, float dampTime, float deltaTime)
        {
            damping.TryGetValue(id, out float velocity);
            floats[id] = Mathf.SmoothDamp(GetFloat(id), value, ref velocity, dampTime, Mathf.Infinity, deltaTime);
            damping[id] = velocity;
        }

        public bool GetBool(int id) => bools.TryGetValue(id, out bool v) && v;
        public void SetBool(int id, bool value) => bools[id] = value;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void SetTrigger(int id)
        {
            triggers.Add(id);
            StandIn.Log("animator " + name + ": trigger '" + (names.TryGetValue(id, out string n) ? n : id.ToString()) + "'");
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            Ask(StringToHash(stateName), normalizedTime, 0f);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            Ask(stateNameHash, normalizedTime, 0f);

        /// <summary>The duration is a part of the current state's length, as in Unity.</summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            Build();
            Ask(StringToHash(stateName), normalizedTimeOffset, normalizedTransitionDuration * (state ?? First())?.length ?? 0f);
        }

        public bool IsInTransition(int layerIndex) => fade > 0f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Build();
            return Info();
        }

        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            Build();
            return behaviours.OfType<T>().FirstOrDefault();
        }

        /// <summary>Called by the frame loop once a frame, after Update, with the scaled frame time.</summary>
        internal static void UpdateAll(float dt)
        {
            foreach (GameObject go in StandIn.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Animator a in go.GetComponents<Animator>())
                    if (IsAlive(a) && a.isActiveAndEnabled) a.Step(dt);
            }
        }

        /// <summary>Takes up a newly given controller, with copies of its behaviours.</summary>
        void Build()
        {
            if (ReferenceEquals(built, runtimeAnimatorController)) return;
            built = runtimeAnimatorController;
            behaviours.Clear();
            state = asked = null;
            fade = 0f;
            if (built != null) behaviours.AddRange(built.behaviours.Select(b => Instantiate(b)));
        }

        State First() => built == null ? null : built.states.FirstOrDefault();

        State Find(int hash) => built?.states.FirstOrDefault(s => s.shortHash == hash || s.fullHash == hash);

        State Find(string name) => built?.states.FirstOrDefault(s => s.name == name);

        void Ask(int hash, float normalizedTime, float fadeTime)
        {
            Build();
            State s = Find(hash);
            if (s == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found");
                return;
            }
            // Without a time, asking for the state that already plays lets it go on, as in Unity.
            bool noTime = float.IsNegativeInfinity(normalizedTime);
            if (noTime && asked == null && s == state) return;
            asked = s;
            askedTime = noTime ? 0f : normalizedTime;
            askedFade = fadeTime;
        }

        AnimatorStateInfo Info()
        {
            if (state == null) return new AnimatorStateInfo();
            return new AnimatorStateInfo(state.shortHash, state.fullHash, state.length > 0f ? time / state.length : 1f, state.length);
        }

        void Step(float dt)
        {
            Build();
            if (built == null || built.states.Count == 0) return;
            if (asked != null)
            {
                State s = asked;
                asked = null;
                Go(s, askedTime, askedFade);
            }
            else if (state == null)
            {
                Go(First(), 0f, 0f);
            }
            else
            {
                var t = built.transitions.FirstOrDefault(x => (x.from == null || x.from == state.name) && Ready(x));
                if (t != null) triggers.Remove(StringToHash(t.parameter));
                State next = t != null ? Find(t.to) : state.next != null && time >= state.length ? Find(state.next) : null;
                if (next != null) Go(next, 0f, t != null ? t.duration : 0f);
            }
            dt *= speed;
            time += dt;
            fade = Mathf.Max(0f, fade - dt);
            foreach (StateMachineBehaviour b in behaviours.ToList()) b.OnStateUpdate(this, Info(), 0);
        }

        bool Ready(RuntimeAnimatorController.Transition t)
        {
            int id = StringToHash(t.parameter);
            return triggers.Contains(id) || (GetBool(id) && t.to != state.name);
        }

        void Go(State to, float normalizedTime, float fadeTime)
        {
            State from = state;
            var each = behaviours.ToList();
            if (from != null) foreach (StateMachineBehaviour b in each) b.OnStateExit(this, Info(), 0);
            if (from?.machine != null && from.machine != to.machine)
                foreach (StateMachineBehaviour b in each) b.OnStateMachineExit(this, StringToHash("Base Layer." + from.machine));
            state = to;
            time = normalizedTime * to.length;
            fade = fadeTime;
            StandIn.Log("animator " + name + ": state '" + to.name + "'");
            if (to.machine != null && to.machine != from?.machine)
                foreach (StateMachineBehaviour b in each) b.OnStateMachineEnter(this, StringToHash("Base Layer." + to.machine));
            foreach (StateMachineBehaviour b in each) b.OnStateEnter(this, Info(), 0);
        }
    }
}
