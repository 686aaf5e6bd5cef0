// Stand-in for DOTween (not its code): DOMove moves a transform in a straight line on the engine's
// clock, lands on the end point, then calls its OnComplete callback.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal Transform target;
        internal Vector3 start, end;
        internal double startTime;
        internal float duration;
        Action onComplete;

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Moves the target to where it is at the given time; true once it has landed.</summary>
        internal bool Advance(double now)
        {
            if (target == null)
            {
                return true;
            }
            double elapsed = now - startTime;
            if (elapsed < duration - 1e-4)
            {
                target.position = start + (end - start) * (float)(elapsed / duration);
                return false;
            }
            target.position = end;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class TweenExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tween { target = target, start = target.position, end = endValue, startTime = Engine.time, duration = duration };
            Engine.tweens.Add(tween);
            return tween;
        }
    }
}
