using System.Windows.Forms;

namespace DSkin.DirectUI
{
	/// <summary>
	/// Summary description for DuiMouseEventArgs.
	/// </summary>
	public class DuiMouseEventArgs: MouseEventArgs 
	{
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>
        /// Indicates whether the this event has been handled previously.
        /// </summary>
        public bool Handled
        {
            get;
            set;
        }

        /// <summary>
        /// The originalSource property is a way to determine the element that
        /// originated a bubbling event.
        /// </summary>
        public DuiBaseControl OriginalSource
        {
            get;
            set;
        }
	}
}
