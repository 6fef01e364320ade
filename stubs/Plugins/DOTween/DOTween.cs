// Stands in for DOTween: tweens that move their target over time on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum PathType { Linear, CatmullRom }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public static class DOTween
    {
        // Updates t on every frame until it completes or its target is destroyed.
        internal static T Play<T>(T t) where T : Tween { PluginTicker.Each(t.Step); return t; }

        /// <summary>
        /// DOTween's DOLocalPath returns a TweenerCore and also takes a path mode, a resolution and
        /// a gizmo color; this stub returns a plain Tweener and takes only the path type.
        /// </summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
            => Play(new Tweener(target, path, duration, pathType == PathType.CatmullRom));
    }

    public abstract class Tween
    {
        TweenCallback onComplete;

        /// <summary>
        /// Here OnComplete is an instance method that returns Tween, whereas DOTween's is a generic
        /// extension that returns the tween's own type.
        /// </summary>
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal abstract bool Step();

        protected bool Complete() { onComplete?.Invoke(); return true; }
    }

    // A path tween on localPosition: from where the target is when it starts, through the path,
    // at even speed along it, eased out (DOTween's default ease, OutQuad).
    public sealed class Tweener : Tween
    {
        readonly Transform target;
        readonly Vector3[] path;
        readonly float duration;
        readonly bool curve;
        List<Vector3> line;
        float elapsed, length;

        internal Tweener(Transform target, Vector3[] path, float duration, bool curve)
        {
            this.target = target; this.path = path; this.duration = duration; this.curve = curve;
        }

        internal override bool Step()
        {
            if (target == null) return true;
            if (line == null) Build(target.localPosition);
            elapsed += Time.deltaTime;
            float k = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
            target.localPosition = k >= 1 ? line[line.Count - 1] : At(length * k * (2 - k));
            return k >= 1 && Complete();
        }

        void Build(Vector3 start)
        {
            var p = new List<Vector3> { start };
            p.AddRange(path);
            line = curve ? new List<Vector3>() : p;
            if (curve)
            {
                for (int i = 0; i < p.Count - 1; i++)
                {
                    Vector3 a = p[Math.Max(i - 1, 0)], b = p[i], c = p[i + 1], d = p[Math.Min(i + 2, p.Count - 1)];
                    for (int s = 0; s < 10; s++)
                    {
                        float u = s / 10f;
                        line.Add(0.5f * (2 * b + (c - a) * u + (2 * a - 5 * b + 4 * c - d) * (u * u) + (3 * b - a - 3 * c + d) * (u * u * u)));
                    }
                }
                line.Add(p[p.Count - 1]);
            }
            for (int i = 1; i < line.Count; i++) length += Vector3.Distance(line[i - 1], line[i]);
        }

        Vector3 At(float d)
        {
            for (int i = 1; i < line.Count; i++)
            {
                float seg = Vector3.Distance(line[i - 1], line[i]);
                if (d <= seg || i == line.Count - 1) return Vector3.LerpUnclamped(line[i - 1], line[i], seg > 0 ? d / seg : 1);
                d -= seg;
            }
            return line[0];
        }
    }

    public sealed class Sequence : Tween
    {
        // A sequence with nothing in it completes on its first update.
        internal override bool Step() => Complete();
    }
}
