/*
 * Grid line display choices; these are plain values, not flags, so All is not Horizontal |
 * Vertical.
 */
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum GridLineShowModes
    {
        None = 0,
        All = 1,
        Horizontal = 2,
        Vertical = 3
    }
}
