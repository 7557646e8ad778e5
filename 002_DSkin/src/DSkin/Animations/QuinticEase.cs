namespace DSkin.Animations
{
    public class QuinticEase : IEase
    {
        /// <summary>
        /// The quintic ease-in curve, t^5.
        /// </summary>
        public float EaseInCore(float normalizedTime)
        {
            return normalizedTime * normalizedTime * normalizedTime * normalizedTime * normalizedTime;
        }
    }
}
