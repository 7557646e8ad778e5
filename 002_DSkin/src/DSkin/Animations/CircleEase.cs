using System;

namespace DSkin.Animations
{
    public class CircleEase : IEase
    {
        /// <summary>
        /// The circle ease-in curve, 1 - sqrt(1 - t*t).
        /// </summary>
        public float EaseInCore(float normalizedTime)
        {
            return 1f - (float)Math.Sqrt(1.0 - normalizedTime * normalizedTime);
        }
    }
}
