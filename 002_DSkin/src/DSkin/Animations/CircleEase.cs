namespace DSkin.Animations
{
    public class CircleEase : IEase
    {
        /// <summary>
        /// Returns 0 for every input, including NaN and values outside 0..1.
        /// </summary>
        public float EaseInCore(float normalizedTime)
        {
            return 0f;
        }
    }
}
