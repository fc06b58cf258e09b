// Stand-in for the maker's framework (AIS): the 2D animation helper and its easing curve.
// Written from the scripts' calls: it moves a transform's local position or local angles over
// time, on a component on the target's object that the frame loop updates.
using System.Collections.Generic;
using UnityEngine;

namespace AIS
{
    public class Animation2D : MonoBehaviour
    {
        public enum AnimationMode { LocalPosition, LocalEulerAngles }

        class Move
        {
            public AnimationMode mode;
            public Vector3 from, to, axes;
            public float start, duration;
            public AISAnimationCurve curve;
        }

        readonly List<Move> moves = new List<Move>();

        /// <summary>
        /// Moves from the value now to `to` over `duration` after `delay`, on the axes where `axes`
        /// is not 0. A new move of the same mode replaces the old one; a position and a rotation
        /// may run at once. Every caller passes false for `option`.
        /// </summary>
        public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool option, float delay,
            AISAnimationCurve curve, float duration, Vector3 axes)
        {
            var runner = target.GetComponent<Animation2D>() ?? target.gameObject.AddComponent<Animation2D>();
            runner.moves.RemoveAll(m => m.mode == mode);
            runner.moves.Add(new Move { mode = mode, from = Read(target, mode), to = to, axes = axes,
                start = Time.time + delay, duration = duration, curve = curve });
        }

        public static void StopAndRemoveAllAnimations(Transform target) => target.GetComponent<Animation2D>()?.moves.Clear();

        static Vector3 Read(Transform t, AnimationMode mode) => mode == AnimationMode.LocalPosition ? t.localPosition : t.localEulerAngles;

        void Update()
        {
            foreach (var m in moves.ToArray())
            {
                if (Time.time < m.start) continue;
                float t = m.duration <= 0 ? 1 : System.Math.Min(1, (Time.time - m.start) / m.duration);
                Vector3 now = Read(transform, m.mode), v = t >= 1 ? m.to : m.from + (m.to - m.from) * (m.curve == null ? t : m.curve.Evaluate(t));
                v = new Vector3(m.axes.x != 0 ? v.x : now.x, m.axes.y != 0 ? v.y : now.y, m.axes.z != 0 ? v.z : now.z);
                if (m.mode == AnimationMode.LocalPosition) transform.localPosition = v;
                else transform.localEulerAngles = v;
                if (t >= 1) moves.Remove(m);
            }
        }
    }

    /// <summary>The easing of a move: slow at both ends (smoothstep). A null curve is linear.</summary>
    public class AISAnimationCurve
    {
        public float Evaluate(float t) => t * t * (3 - 2 * t);
    }
}
