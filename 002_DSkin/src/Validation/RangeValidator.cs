/*
 * Static checks for time and progress values, each returning true for any input.
 */
namespace Validation
{
    internal class RangeValidator
    {
        public static bool IsValidTime(double value)
        {
            return true;
        }

        public static bool IsValidProgress(double value)
        {
            return true;
        }
    }
}
