using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// The library's scroll bar control.
    /// </summary>
    public class DSkinScrollBar : VScrollBar
    {
    }
}
