// Stand-in for the DOTween package (DG.Tweening): tweens and sequences driven by the engine stand-in's loop,
// on scaled time unless SetUpdate(true), with eases, loops (Restart, Yoyo), ids, Kill and delayed calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, Linear, InOutSine }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { LocalAxisAdd }

    public class Tween
    {
        internal object target, id;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale;
        internal Func<Action<float>> setup;
        Action<float> apply;
        internal TweenCallback onComplete;

        internal float FullDuration
        {
            get { return duration * loops; }
        }

        /// <summary>Moves the tween on by dt; true once it has completed.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            var done = loops >= 0 && elapsed >= FullDuration;
            Render(done ? FullDuration : elapsed);
            if (done && onComplete != null)
                onComplete();
            return done;
        }

        /// <summary>Shows the tween at a point of its own time.</summary>
        internal void Render(float position)
        {
            if (apply == null && setup != null)
                apply = setup();
            if (apply == null)
                return;
            if (duration <= 0f)
            {
                apply(1f);
                return;
            }
            var loop = (int)(position / duration);
            var t = position / duration - loop;
            if (loop > 0 && t == 0f)
            {
                loop--;
                t = 1f;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                t = 1f - t;
            apply(Evaluate(t));
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                default: return t * (2f - t);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();

        internal Sequence()
        {
            ease = Ease.Linear;
            setup = () => t =>
            {
                var start = 0f;
                foreach (var item in items)
                {
                    if (t * duration >= start)
                        item.Render(Mathf.Clamp(t * duration - start, 0f, item.FullDuration));
                    start += item.FullDuration;
                }
            };
        }

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            items.Add(t);
            duration += t.FullDuration;
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        internal static T Add<T>(T t) where T : Tween
        {
            active.Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static bool IsTweening(object target)
        {
            // Only the target is matched here. DOTween's IsTweening also matches an id and takes
            // an optional playing check.
            return active.Exists(t => ReferenceEquals(t.target, target));
        }

        /// <summary>Kills the tweens with this id or target; with complete they jump to their end first.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var killed = active.FindAll(t => Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId));
            foreach (var t in killed)
            {
                active.Remove(t);
                if (complete)
                    t.Advance(t.FullDuration - t.elapsed);
            }
            return killed.Count;
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in active.ToArray())
            {
                if (!active.Contains(t))
                    continue;
                if (t.target is UnityEngine.Object o && o == null)
                    active.Remove(t);
                else if (t.Advance(t.ignoreTimeScale ? unscaledDeltaTime : deltaTime))
                    active.Remove(t);
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { duration = delay, onComplete = callback, ignoreTimeScale = ignoreTimeScale });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        /// <summary>true: the tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.ignoreTimeScale = isIndependentUpdate;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(object target, float duration, Func<Action<float>> setup)
        {
            return DOTween.Add(new Tweener { target = target, duration = duration, setup = setup });
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () =>
            {
                var from = t.localScale;
                return p => t.localScale = from + (endValue - from) * p;
            });
        }

        /// <summary>LocalAxisAdd turns the local rotation on by the given angles.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            return To(t, duration, () =>
            {
                var from = t.localRotation;
                return p => t.localRotation = from * Quaternion.Euler(endValue * p);
            });
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration)
        {
            return To(m, duration, () =>
            {
                var from = m.color;
                return p => m.color = Color.Lerp(from, endValue, p);
            });
        }
    }
}
