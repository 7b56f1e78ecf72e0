// Stand-in for DOTween (DG.Tweening): DOLocalMove and DOLocalRotate, eased over the given seconds
// by a hidden runner that a scene load does not destroy.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Transform target;
        internal float duration, elapsed;
        internal Vector3 fromPosition, toPosition;
        internal Quaternion fromRotation, toRotation;
        internal bool rotate;

        // false once done, or when the transform is gone.
        internal bool Advance(float deltaTime)
        {
            if (!target)
            {
                return false;
            }
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp(elapsed / duration, 0, 1);
            t = t * (2 - t); // OutQuad, DOTween's default ease
            if (rotate)
            {
                target.localRotation = Quaternion.Slerp(fromRotation, toRotation, t);
            }
            else
            {
                target.localPosition = Vector3.Lerp(fromPosition, toPosition, t);
            }
            return elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Takes no snapping argument; DOTween's DOLocalMove has one, defaulting to false.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return TweenRunner.Add(new Tweener { target = target, duration = duration, fromPosition = target.localPosition, toPosition = endValue });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return TweenRunner.Add(new Tweener { target = target, duration = duration, fromRotation = target.localRotation, toRotation = Quaternion.Euler(endValue), rotate = true });
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Tweener tween)
        {
            if (!runner)
            {
                GameObject g = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(g);
                runner = g.AddComponent<TweenRunner>();
            }
            runner.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            tweens.RemoveAll(t => !t.Advance(Time.deltaTime));
        }
    }
}
