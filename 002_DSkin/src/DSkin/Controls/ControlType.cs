/*
 * Direct-UI control kinds plus an editable template entry, numbered from zero in declaration
 * order.
 */
using System.Drawing.Imaging;

namespace DSkin.Controls
{
    public enum ControlType
    {
        DuiTextBox,

        DuiLabel,

        DuiButton,

        DuiPictureBox,

        DuiCheckBox,

        DuiRadioButton,

        DuiComboBox,

        EditableTemplate
    }   
}
