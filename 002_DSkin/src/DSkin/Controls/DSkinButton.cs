/*
 * Hosts a bordered element, paints a dark background while the mouse is pressed, and draws the
 * text centred over it. As an IButtonControl it can serve as a form's accept or cancel button. A
 * click, real or from PerformClick, sets the form's DialogResult before Click handlers run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A button drawn by the library: its text centred within its border; a click gives its form
    /// the button's DialogResult.
    /// </summary>
    public class DSkinButton : DSkinBaseControl, IButtonControl
    {
        private readonly DuiBaseControl button = new DuiBaseControl();
        private bool pressed;

        public DSkinButton()
        {
            // The default size is 75 by 28 pixels with a one-pixel ControlDark border.
            Size = new Size(75, 28);
            button.Borders.AllWidth = 1;
            button.Borders.AllColor = SystemColors.ControlDark;
            BackColor = SystemColors.Control;
        }

        protected override DuiBaseControl DuiControl
        {
            get { return button; }
        }

        [DefaultValue(DialogResult.None)]
        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
            // The form calls this when the button becomes or stops being its default button. The
            // border then shows Highlight or goes back to ControlDark.
            button.Borders.AllColor = value ? SystemColors.Highlight : SystemColors.ControlDark;
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            // DialogResult.None leaves the form alone. Any other value is copied to the form,
            // which closes a modal form, and then Click is raised.
            if (form != null && DialogResult != DialogResult.None)
                form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Invalidate makes the pressed look show at once, and releasing the mouse redraws it
            // normally.
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The dark fill goes down first, so the element and the text are drawn over it.
            if (pressed)
                e.Graphics.Clear(SystemColors.ControlDark);
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }
}
