// Stand-in for the DOTween asset (DG.Tweening): moves, scales and fades tween linearly from the
// current value to the target over the duration in scaled time, driven by the engine's frames
// like DOTween's own updater object, and end exactly on the target.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action<float> apply;
    }

    /// <summary>The updater object; a new one comes with each scene.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            // DOTween keeps its updater across scene loads, but here it goes with the scene, so
            // tweens still pending when a scene loads are lost and the next tween makes a new
            // updater.
            if (!instance) instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            Tween t = new Tween { target = target, duration = duration, apply = apply };
            instance.tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.target) { tweens.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                float k = t.duration > 0 ? Mathf.Clamp01(t.elapsed / t.duration) : 1;
                t.apply(k);
                if (k >= 1) tweens.Remove(t);
            }
        }

        internal static float Step(float from, float to, float k) { return k >= 1 ? to : from + (to - from) * k; }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            float from = t.localPosition.x;
            return DOTweenComponent.Add(t, duration, k => t.localPosition = new Vector3(DOTweenComponent.Step(from, endValue, k), t.localPosition.y, t.localPosition.z));
        }

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            float from = t.localPosition.y;
            return DOTweenComponent.Add(t, duration, k => t.localPosition = new Vector3(t.localPosition.x, DOTweenComponent.Step(from, endValue, k), t.localPosition.z));
        }

        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localPosition;
            return DOTweenComponent.Add(t, duration, k => t.localPosition = k >= 1 ? endValue : from + (endValue - from) * k);
        }

        public static Tween DOScale(this Transform t, float endValue, float duration)
        {
            Vector3 from = t.localScale;
            Vector3 to = Vector3.one * endValue;
            return DOTweenComponent.Add(t, duration, k => t.localScale = k >= 1 ? to : from + (to - from) * k);
        }

        public static Tween DOFade(this Image image, float endValue, float duration)
        {
            float from = image.color.a;
            return DOTweenComponent.Add(image, duration, k => image.color = new Color(image.color.r, image.color.g, image.color.b, DOTweenComponent.Step(from, endValue, k)));
        }
    }
}
