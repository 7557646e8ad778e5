using System.Windows.Forms;
using System.Runtime.CompilerServices;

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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The originalSource property is a way to determine the element that
        /// originated a bubbling event.
        /// </summary>
        public DuiBaseControl OriginalSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
	}
}
