/*
 * Color selection modes: Default, plus Hue, Sat and Lum, numbered 0–3.
 */
namespace DSkin.Controls
{
    public enum ColorSelectMode
    {
        Default,
        Hue,
        Sat,
        Lum,
    }
}
