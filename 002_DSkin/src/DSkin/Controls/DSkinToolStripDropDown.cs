using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// The library's drop-down. Enter in it counts as a choice: it is raised as the drop-down's
    /// PreviewKeyDown, then the drop-down closes.
    /// </summary>
    public class DSkinToolStripDropDown : ToolStripDropDownMenu
    {
        private const int WS_EX_TOPMOST = 0x00000008;

        public DSkinToolStripDropDown()
        {
            DateTime = DateTime.Now;
        }

        /// <summary>
        /// The date and time the drop-down holds.
        /// </summary>
        [Browsable(false)]
        public DateTime DateTime { get; set; }

        /// <summary>
        /// While set, a request to close the drop-down is refused.
        /// </summary>
        [Browsable(false)]
        public bool IsCloseingDropDown { get; set; }

        /// <summary>
        /// Whether the drop-down draws the library's border around its content.
        /// </summary>
        [DefaultValue(false)]
        public bool DSkinUsing { get; set; }

        /// <summary>
        /// Whether the drop-down's window stays above other windows.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowTopLevel { get; set; }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parameters = base.CreateParams;
                if (ShowTopLevel)
                    parameters.ExStyle |= WS_EX_TOPMOST;
                return parameters;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ProcessKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Takes a key of the drop-down, also when it reaches the owner instead, as it does where
        /// a drop-down window has no keyboard focus of its own.
        /// </summary>
        internal bool ProcessKey(Keys keyData)
        {
            if (keyData != Keys.Return)
                return false;
            OnPreviewKeyDown(new PreviewKeyDownEventArgs(keyData));
            Close();
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DSkinUsing)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
