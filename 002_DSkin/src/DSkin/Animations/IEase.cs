namespace DSkin.Animations
{
    /// <summary>
    /// An easing curve: maps the normalized time (0..1) of an animation to its progress.
    /// </summary>
    public interface IEase
    {
        float EaseInCore(float normalizedTime);
    }
}
