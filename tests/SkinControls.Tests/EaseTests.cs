/*
 * Checks the ease-in curves at t = 0.5: 1 − √(1 − t²), t³, t² and t⁵.
 */
using DSkin.Animations;
using Xunit;

namespace SkinControls.Tests
{
    public class EaseTests
    {
        [Fact]
        public void EaseInCurvesAtHalfTime()
        {
            // The circle value is compared to 5 decimals because EaseInCore works in float.
            Assert.Equal(1 - System.Math.Sqrt(0.75), new CircleEase().EaseInCore(0.5f), 5);
            Assert.Equal(0.125f, new CubicEase().EaseInCore(0.5f));
            Assert.Equal(0.25f, new QuadraticEase().EaseInCore(0.5f));
            Assert.Equal(0.03125f, new QuinticEase().EaseInCore(0.5f));
        }
    }
}
