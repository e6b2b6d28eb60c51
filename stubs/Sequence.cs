using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    // Stand-in for DOTween's Sequence: the tweens it takes run as its parts and end with it.
    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new();

        internal Sequence() : base(null)
        {
        }

        public Sequence Append(Tween tween)
        {
            PlayerLoop.Tweens.Remove(tween);
            tweens.Add(tween);
            return this;
        }

        public Sequence Join(Tween tween)
        {
            return Append(tween);
        }

        internal override void Complete()
        {
            foreach (Tween tween in tweens)
            {
                tween.Complete();
            }

            base.Complete();
        }
    }
}
