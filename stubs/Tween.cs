using System;
using System.Threading.Tasks;
using UnityEngine;

namespace DG.Tweening
{
    // Stand-in for DOTween's Tween: it reaches its end value on the next frame that PlayerLoop runs,
    // calls onUpdate, then completes what waits on it. A killed tween stops where it is and releases its waiters.
    public class Tween
    {
        public Action onUpdate;
        private readonly Action reachEnd;
        private readonly TaskCompletionSource<bool> completion = new();

        internal Tween(Action reachEnd)
        {
            this.reachEnd = reachEnd;
            PlayerLoop.Tweens.Add(this);
        }

        // The curve only shapes the way to the end value, which the stand-in reaches in one frame.
        public Tween SetEase(Ease ease)
        {
            return this;
        }

        public void Kill()
        {
            PlayerLoop.Tweens.Remove(this);
            completion.TrySetResult(true);
        }

        public Task AsyncWaitForCompletion()
        {
            return completion.Task;
        }

        internal virtual void Complete()
        {
            reachEnd?.Invoke();
            onUpdate?.Invoke();
            completion.TrySetResult(true);
        }
    }
}
