/*
 * Shows a date and time as formatted text on a DSkin label and, on a mouse press, opens a
 * drop-down where the value is picked. The drop-down and the DateTimeContent inside it are built
 * on the first press and then reused. Until then the value lives in a field; afterwards the
 * DateTime property reads it from the drop-down. The content control holds the value being edited,
 * and pressing Enter in the drop-down copies it into DateTime and raises DateTimeChanged. Closing
 * the drop-down is vetoed while its IsCloseingDropDown flag is set, and the Closed handler clears
 * that flag again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
namespace DSkin.Controls
{
    /// <summary>
    /// 全新的时间日期选择器
    /// </summary>
    public class DSkinNewDatetimePicker : DSkinLabel
    {
        /// <summary>
        /// Null until the first mouse press builds the drop-down; while it is null, Text and
        /// DateTime fall back to dwtime.
        /// </summary>
        private DateTimeContent dTimePicker1;
        /// <summary>
        /// Holds the value before the drop-down exists, and is refreshed from the drop-down
        /// whenever the drop-down starts closing.
        /// </summary>
        private DateTime dwtime;
        /// <summary>
        /// Passed to the content control on every open, so a change shows from the next open on.
        /// </summary>
        private Color selectBackColor = ColorTranslator.FromHtml("255, 230, 132");
        /// <summary>
        /// 时间或日期选择窗口
        /// </summary>
        private DSkinToolStripDropDown dateTimeToolStripDropDown;
        /// <summary>
        /// 选择窗口承载控件
        /// </summary>
        private ToolStripControlHost dateTimeToolStripControlHost;
        private string _format = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Like SelectBackColor, this is copied to the content control only when the drop-down
        /// opens.
        /// </summary>
        private NewDatetimePickerShowType _showtype;
        public DSkinNewDatetimePicker()
        {
            // A new picker starts at the time it was constructed.
            this.dwtime = DateTime.Now;
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime DateTime
        {
            // Reads through to the drop-down once it exists; before that, the value is kept here.
            get
            {
                return this.dateTimeToolStripDropDown != null ? this.dateTimeToolStripDropDown.DateTime : this.dwtime;
            }
            set
            {
                // Writes the drop-down's value and the content control's, which the Text getter
                // reads.
                this.dwtime = value;
                if (this.dateTimeToolStripDropDown != null)
                    this.dateTimeToolStripDropDown.DateTime = value;
                if (this.dTimePicker1 != null)
                    this.dTimePicker1.DateTime = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 关联下拉选择窗口
        /// </summary>
        [Category("下拉框窗口")]
        public DSkinToolStripDropDown ToolStripDropDown
        {
            get
            {
                return this.dateTimeToolStripDropDown;
            }
        }
        #region 重写父类事件
        private void DateTimeStripDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Captures the drop-down's value into the field before deciding whether the close goes
            // ahead.
            this.dwtime = this.DateTime;
            // While the drop-down marks itself as closing, this close is cancelled and focus comes
            // back to the label. The Closed handler resets the flag afterwards.
            if (this.dateTimeToolStripDropDown.IsCloseingDropDown)
            {

                e.Cancel = true;
                this.Select();
            }
            else
            {
                // && binds tighter than ||, so this reads as (AppFocusChange and flag set) or
                // (Keyboard and a DSkin parent form exists). A keyboard close is cancelled, and
                // the parent form is re-enabled and focused.
                if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange && this.dateTimeToolStripDropDown.IsCloseingDropDown || e.CloseReason == ToolStripDropDownCloseReason.Keyboard && this.DSkinParentForm != null)
                {
                    e.Cancel = true;
                    this.DSkinParentForm.Enabled = true;
                    this.DSkinParentForm.Focus();
                }
            }
        }

        private void DateTimeStripDropDown_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter commits the content control's value through the DateTime setter, which
                // also updates the drop-down and repaints. The drop-down itself is not closed
                // here.
                this.DateTime = this.dTimePicker1.DateTime;
                this.OnDateTimeChanged(EventArgs.Empty);
            }
        }
        private void DateTimeStripDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Clearing the flag lets the next Closing go through instead of being cancelled at the
            // check in the Closing handler.
            this.dateTimeToolStripDropDown.IsCloseingDropDown = false;
        }
        /// <summary>
        /// Builds the drop-down, its host and the content control on the first call only, and
        /// returns the same host afterwards. DSkinParentForm is dereferenced without a check, so
        /// the label must sit on a DSkin form by its first press.
        /// </summary>
        private ToolStripControlHost datetimeToolStripControlHost()
        {
            if (this.dateTimeToolStripControlHost == null)
            {
                this.DSkinParentForm.Enabled = true;
                this.DSkinParentForm.Focus();
                this.dTimePicker1 = new DateTimeContent(this);
                this.dTimePicker1.Dock = DockStyle.Fill;
                this.dateTimeToolStripDropDown = new DSkinToolStripDropDown();
                this.dateTimeToolStripDropDown.DSkinUsing = true;
                this.dateTimeToolStripDropDown.Opacity = 1;
                this.dateTimeToolStripDropDown.ShowTopLevel = false;
                this.dateTimeToolStripDropDown.ShowImageMargin = false;
                this.dateTimeToolStripDropDown.BackColor = System.Drawing.Color.White;
                // The host added below is 2 pixels smaller in each direction: 136 by 92 against
                // 138 by 94.
                this.dateTimeToolStripDropDown.Size = new System.Drawing.Size(138, 94);
                this.dateTimeToolStripDropDown.DoubleBuffered = true;
                this.dateTimeToolStripDropDown.Closing += new ToolStripDropDownClosingEventHandler(this.DateTimeStripDropDown_Closing);
                this.dateTimeToolStripDropDown.Closed += new ToolStripDropDownClosedEventHandler(this.DateTimeStripDropDown_Closed);
                this.dateTimeToolStripDropDown.PreviewKeyDown += new PreviewKeyDownEventHandler(this.DateTimeStripDropDown_PreviewKeyDown);
                // With AutoClose off, WinForms does not close the drop-down on its own when focus
                // or a click goes elsewhere.
                this.dateTimeToolStripDropDown.AutoClose = false;
                dateTimeToolStripControlHost = new System.Windows.Forms.ToolStripControlHost(this.dTimePicker1);
                dateTimeToolStripControlHost.Padding = new System.Windows.Forms.Padding(0);
                dateTimeToolStripControlHost.AutoToolTip = false;
                dateTimeToolStripControlHost.AutoSize = false;
                dateTimeToolStripControlHost.BackColor = System.Drawing.Color.White;
                dateTimeToolStripControlHost.Size = new System.Drawing.Size(136, 92);
                this.dateTimeToolStripDropDown.Items.Add(dateTimeToolStripControlHost);

            }
            return this.dateTimeToolStripControlHost;
        }
        #endregion
        #region 可折叠的常用属性
        /// <summary>
        /// 时间格式
        /// </summary>
        [Description("时间格式")]
        [DefaultValue("yyyy-MM-dd HH:mm:ss")]
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
                // Re-renders the text in the new format; the value itself stays as it is.
                this.Invalidate();
            }
        }
        /// <summary>
        /// 下拉选择只显示日期部分
        /// </summary>
        [Description("下拉选择只显示日期部分")]
        [DefaultValue(NewDatetimePickerShowType.All)]
        public NewDatetimePickerShowType ShowType
        {
            get
            {
                return _showtype;
            }
            set
            {
                _showtype = value;
            }
        }
        /// <summary>
        /// 选择时显示背景色
        /// </summary>
        [Description("选中的背景色")]
        [DefaultValue(typeof(Color), "255, 230, 132")]
        public Color SelectBackColor
        {
            get
            {
                return this.selectBackColor;
            }
            set
            {
                this.selectBackColor = value;
            }
        }
        #endregion
        #region 重写父类属性
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                // Formatted from the content control once it exists, not the drop-down, so the two
                // can differ until Enter syncs them.
                return (this.dTimePicker1 != null ? this.dTimePicker1.DateTime : this.DateTime).ToString(this._format);
            }
            set
            {
                // Parsed by Convert.ToDateTime with the current culture. A null string gives
                // DateTime.MinValue, and unparsable text throws FormatException.
                this.DateTime = Convert.ToDateTime(value);
                // The DateTime setter on the line above already writes the content control; this
                // repeats that write.
                if (this.dTimePicker1 != null)
                    this.dTimePicker1.DateTime = Convert.ToDateTime(value);

            }
        }
        #endregion
        #region 重写父类方法
        /// <summary>
        /// A click opens the drop-down below the label, on the current value, styled as set.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Read before the drop-down is built, so the first open starts from dwtime and later
            // opens start from the drop-down's value.
            DateTime value = this.DateTime;
            this.datetimeToolStripControlHost();
            this.dateTimeToolStripDropDown.DateTime = value;
            this.dTimePicker1.DateTime = value;
            // Show type and highlight colour are pushed on each open, so changes made while the
            // drop-down is closed take effect here.
            this.dTimePicker1.ShowType = this._showtype;
            this.dTimePicker1.SelectBackColor = this.selectBackColor;
            // (0, Height) in the label's coordinates puts the drop-down's top-left corner at the
            // label's bottom-left corner.
            this.dateTimeToolStripDropDown.Show(this, new Point(0, this.Height));
        }

        /// <summary>
        /// While the drop-down is open, its keys may come to this label instead: they go on to it.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (this.dateTimeToolStripDropDown != null && this.dateTimeToolStripDropDown.Visible)
                this.dateTimeToolStripDropDown.ProcessKey(e.KeyData);
            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.dateTimeToolStripDropDown != null && this.dateTimeToolStripDropDown.Visible)
                e.Handled = this.dateTimeToolStripDropDown.ProcessKey(e.KeyData);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The drop-down, with its host and content control, goes with the label.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.dateTimeToolStripDropDown != null)
                this.dateTimeToolStripDropDown.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region 事件
        /// <summary>
        /// 返回的时间与选择的时间不一致时发生
        /// </summary>
        public event EventHandler DateTimeChanged;
        /// <summary>
        /// 激发
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDateTimeChanged(EventArgs e)
        {
            // Within this file, this is raised only from the Enter key in the drop-down. Setting
            // DateTime or Text does not raise it.
            if (this.DateTimeChanged != null)
                this.DateTimeChanged(this, e);
        }
        #endregion
    }
}
