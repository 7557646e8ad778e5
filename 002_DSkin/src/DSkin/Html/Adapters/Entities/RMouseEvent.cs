using System.Windows.Forms;
using DSkin.Html.Core.Dom;

namespace DSkin.Html.Adapters.Entities
{
    /// <summary>
    /// Contains information about the state of the mouse for an HTML rendering control.
    /// </summary>
    public sealed class RMouseEvent : MouseEventArgs
    {
        /// <summary>
        /// The arguments pass straight to MouseEventArgs, so coordinates and clicks follow its
        /// meaning.
        /// </summary>
        public RMouseEvent(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>
        /// Indicates whether the left mouse button is currently pressed.
        /// </summary>
        public bool LeftButton
        {
            get
            {
                // Only the pressed button is checked, so this is false when another button raised
                // the event, even if the left one is also held down.
                return base.Button == MouseButtons.Left;
            }
        }

        /// <summary>
        /// Indicates whether the mouse event has been handled.
        /// </summary>
        public bool Handled
        {
            // Handled starts false and nothing in this class sets it, so whoever handles the event
            // must mark it.
            get;
            set;
        }

        /// <summary>
        /// Gets the original source of the mouse event
        /// </summary>
        public CssBox OriginalSource
        {
            // Null unless the code raising the event assigns the CssBox it started from.
            get;
            set;
        }
    }
}
