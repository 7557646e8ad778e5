/*
 * Extends IDuiContainer with access to its DuiControlCollection and an Ime instance.
 */
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Common;

namespace DSkin.Controls
{
    public interface IDuiDesigner : IDuiContainer
    {
        DuiControlCollection DUIControls { get; }

        Ime ImeContext { get; }
    }   
}
