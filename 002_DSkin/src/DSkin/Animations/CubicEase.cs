namespace DSkin.Animations
{
    public class CubicEase : IEase
    {
        /// <summary>
        /// The cubic ease-in curve, t^3.
        /// </summary>
        public float EaseInCore(float normalizedTime)
        {
            return normalizedTime * normalizedTime * normalizedTime;
        }
    }
}
