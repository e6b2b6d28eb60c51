/*
 * Durations are ignored: each tween jumps to its end value, unlike DOTween, which animates over
 * the duration.
 */
using UnityEngine;

namespace DG.Tweening
{
    // Stand-in for DOTween's shortcuts on Unity's components.
    public static class ShortcutExtensions
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tween(() => target.alpha = endValue);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tween(() => target.eulerAngles = endValue);
        }

        public static Tween DOAnchorMin(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tween(() => target.anchorMin = endValue);
        }

        public static Tween DOAnchorMax(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tween(() => target.anchorMax = endValue);
        }
    }
}
