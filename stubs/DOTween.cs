// Stand-in for DOTween's tween component (DG.Tweening.DOTweenAnimation): not DOTween, a small
// working replacement that plays one tween forward or backward over its duration, in frame time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        /// <summary>Where the tween is: 0 at its start, 1 at its end.</summary>
        public float progress;
        int direction;

        public void DOPlayForward()
        {
            direction = 1;
        }

        public void DOPlayBackwards()
        {
            direction = -1;
        }

        void Update()
        {
            progress = Math.Clamp(progress + direction * Time.deltaTime / duration, 0, 1);
        }
    }
}
