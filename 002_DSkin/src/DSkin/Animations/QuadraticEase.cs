namespace DSkin.Animations
{
    public class QuadraticEase : IEase
    {
        /// <summary>
        /// The quadratic ease-in curve, t^2.
        /// </summary>
        public float EaseInCore(float normalizedTime)
        {
            return normalizedTime * normalizedTime;
        }
    }
}
