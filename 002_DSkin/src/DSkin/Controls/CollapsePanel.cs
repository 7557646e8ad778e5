/*
 * Names which of two panels, if any, is collapsed.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DSkin.Controls
{
    public enum CollapsePanel
    {
        None,
        Panel1,
        Panel2
    }
}
