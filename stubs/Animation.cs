// Engine stand-in: a plain animator. Bool, float and trigger parameters; named states with the
// state scripts the scene gives them and an optional animation event. No clips are played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// Setting a bool true, or a trigger, that names a state moves the animator there: the old
    /// state's scripts get OnStateExit, the new one's OnStateEnter, and its event is sent to this
    /// object. The first state added is the entry state. A disabled animator changes no state.
    /// </summary>
    public class Animator : Behaviour
    {
        class State
        {
            public string name;
            public StateMachineBehaviour[] behaviours;
            public string animationEvent;
        }

        private readonly List<State> states = new List<State>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly HashSet<string> triggers = new HashSet<string>();
        private State current;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public string CurrentState { get { return current?.name; } }

        public void AddState(string state, params StateMachineBehaviour[] behaviours)
        {
            states.Add(new State { name = state, behaviours = behaviours });
        }

        public void AddEvent(string state, string method)
        {
            states.First(s => s.name == state).animationEvent = method;
        }

        internal override void EngineAwake()
        {
            if (states.Count > 0)
                Enter(states[0]);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            if (value)
                MoveTo(name);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (MoveTo(name))
                triggers.Remove(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        bool MoveTo(string name)
        {
            State next = states.FirstOrDefault(s => s.name == name);
            if (next == null || !isActiveAndEnabled)
                return false;
            if (next == current)
                return true;
            if (current != null)
            {
                foreach (StateMachineBehaviour b in current.behaviours)
                    b.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
            Enter(next);
            return true;
        }

        void Enter(State next)
        {
            current = next;
            foreach (StateMachineBehaviour b in next.behaviours)
                b.OnStateEnter(this, new AnimatorStateInfo(), 0);
            if (next.animationEvent != null)
                SendMessage(next.animationEvent, null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
