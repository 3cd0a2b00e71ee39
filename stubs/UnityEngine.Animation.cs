// Stand-in for Unity's animation system: Animator keeps its parameters (triggers and bools) and
// plays nothing; animation events are delivered by the host calling the method. AnimationCurve
// evaluates its keys by straight lines between them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => bools[name] = true;
        public void ResetTrigger(string name) => bools[name] = false;
        public void SetBool(string name, bool value) => bools[name] = value;
        /// <summary>A bool's value, or whether a trigger is set.</summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>Back to the default state: every parameter cleared.</summary>
        public void Rebind() => bools.Clear();
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
        public float time { get; set; }
        public float value { get; set; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
                }
            return keys[keys.Length - 1].value;
        }
    }
}
