// Stand-in for DOTween (DG.Tweening): real tweens driven by the engine loop through a hidden
// "[DOTween]" object, with only the calls the project makes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset = 0, Linear = 1 }

    public enum RotateMode { Fast = 0, FastBeyond360 = 1, WorldAxisAdd = 2, LocalAxisAdd = 3 }

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal int loops = 1, completedLoops;
        internal bool killed;
        internal Action<float> apply;
        internal Action<int> onLoop;
    }

    public sealed class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        // -1 repeats forever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        /// <summary>
        /// The ease is ignored, so every tween here runs linear, unlike DOTween, whose default ease
        /// is OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = target.localRotation;
            Tweener t = DOTween.Add(target, duration);
            if (mode == RotateMode.LocalAxisAdd)
            {
                // Each loop adds the rotation again from where the last one ended.
                t.apply = f => target.localRotation = start * Quaternion.Euler(endValue * f);
                t.onLoop = n => start = start * Quaternion.Euler(endValue);
            }
            else
            {
                // FastBeyond360 and WorldAxisAdd also land here and act like Fast, taking the
                // shortest way to the end rotation, whereas DOTween turns FastBeyond360 through
                // the full angle and adds WorldAxisAdd in world space.
                Quaternion end = Quaternion.Euler(endValue);
                t.apply = f => target.localRotation = Slerp(start, end, f);
            }
            return t;
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Tweener t = DOTween.Add(target, duration);
            Color start = target.color;
            bool started = false;
            t.apply = f =>
            {
                if (!started) { start = target.color; started = true; }
                target.color = Color.Lerp(start, endValue, f);
            };
            return t;
        }

        /// <summary>
        /// complete is ignored, so the tweens stop where they stand; DOTween with complete set to
        /// true first jumps them to their end values.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target); }

        static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
            if (dot > 0.9995f) return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            double theta = Math.Acos(dot), s = Math.Sin(theta);
            float wa = (float)(Math.Sin((1 - t) * theta) / s), wb = (float)(Math.Sin(t * theta) / s);
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }
    }

    public sealed class DOTween : IDOTweenInit
    {
        static readonly List<Tween> _tweens = new List<Tween>();
        static DOTweenComponent _component;

        public static IDOTweenInit Init()
        {
            if (!_component)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
                _tweens.Clear();
            }
            return new DOTween();
        }

        /// <summary>
        /// Both capacities are ignored, and the tween list simply grows as needed.
        /// </summary>
        public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }

        internal static Tweener Add(object target, float duration)
        {
            Init();
            Tweener t = new Tweener { target = target, duration = duration };
            _tweens.Add(t);
            return t;
        }

        public static int Kill(object target)
        {
            int count = 0;
            foreach (Tween t in _tweens)
                if (!t.killed && ReferenceEquals(t.target, target)) { t.killed = true; count++; }
            _tweens.RemoveAll(t => t.killed);
            return count;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in _tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && !o) { t.killed = true; continue; }
                t.elapsed += deltaTime;
                float time = t.elapsed - t.delay;
                if (time < 0) continue;
                while (t.duration > 0 && time >= t.duration && (t.loops < 0 || t.completedLoops + 1 < t.loops))
                {
                    t.apply(1f);
                    t.onLoop?.Invoke(t.completedLoops);
                    t.completedLoops++;
                    t.elapsed -= t.duration;
                    time -= t.duration;
                }
                float f = t.duration > 0 ? Mathf.Clamp01(time / t.duration) : 1f;
                t.apply(f);
                if (f >= 1f && t.loops >= 0 && t.completedLoops + 1 >= t.loops) t.killed = true;
            }
            _tweens.RemoveAll(t => t.killed);
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
    }
}
