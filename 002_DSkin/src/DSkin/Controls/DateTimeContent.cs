using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// The content of the date picker's drop-down: a date with its calendar, and the time of day.
    /// </summary>
    public class DateTimeContent : UserControl
    {
        private readonly DateTimePicker datePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Top };
        private readonly DateTimePicker timePicker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Dock = DockStyle.Top };
        private NewDatetimePickerShowType showType;

        public DateTimeContent(Control owner)
        {
            Owner = owner;
            BackColor = Color.White;
            Controls.Add(timePicker);
            Controls.Add(datePicker);
        }

        /// <summary>
        /// The control whose value the content edits.
        /// </summary>
        public Control Owner { get; private set; }

        /// <summary>
        /// The date of the date part and the time of the time part, which counts only when offered.
        /// </summary>
        public DateTime DateTime
        {
            get { return showType == NewDatetimePickerShowType.Date ? datePicker.Value.Date : datePicker.Value.Date + timePicker.Value.TimeOfDay; }
            set
            {
                datePicker.Value = value;
                timePicker.Value = value;
            }
        }

        public NewDatetimePickerShowType ShowType
        {
            get { return showType; }
            set
            {
                showType = value;
                timePicker.Visible = value != NewDatetimePickerShowType.Date;
            }
        }

        /// <summary>
        /// The background of the selected date in the calendar.
        /// </summary>
        public Color SelectBackColor
        {
            get { return datePicker.CalendarTitleBackColor; }
            set { datePicker.CalendarTitleBackColor = value; }
        }
    }
}
