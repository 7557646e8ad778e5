/*
 * Hosts one DirectUI element inside a WinForms control. A subclass supplies the element through
 * DuiControl. On first access the Element property binds it to this host, places it at the origin
 * and sizes it to the client area. Painting, resizing, mouse, keyboard, focus and text are then
 * passed on to it. Every step checks for a null element, so a control without one behaves like a
 * plain Control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A WinForms control that hosts one DirectUI element: the element fills the client area, is
    /// drawn in OnPaint, and takes the control's mouse, keys, focus and text.
    /// </summary>
    public class DSkinBaseControl : Control, IDuiContainer
    {
        /// <summary>
        /// Remembers the element last bound, so the binding runs once per element rather than on
        /// every access.
        /// </summary>
        private DuiBaseControl boundControl;

        public DSkinBaseControl()
        {
            // Double-buffered user painting avoids flicker, ResizeRedraw repaints on every resize,
            // and Selectable lets the control take focus.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The element this control hosts.
        /// </summary>
        protected virtual DuiBaseControl DuiControl
        {
            // The base class hosts nothing, so all of its forwarding is skipped until a subclass
            // overrides this.
            get { return null; }
        }

        /// <summary>
        /// The hosted element, bound to this control and sized to its client area.
        /// </summary>
        private DuiBaseControl Element
        {
            get
            {
                // DuiControl is read on every access. If a subclass starts returning a different
                // element, that element is bound in place of the old one.
                DuiBaseControl element = DuiControl;
                if (element != null && element != boundControl)
                {
                    boundControl = element;
                    element.HostControl = this;
                    element.Location = Point.Empty;
                    element.Size = ClientSize;
                }
                return element;
            }
        }

        /// <summary>
        /// The scroll range of the control's content.
        /// </summary>
        [Browsable(false)]
        public DuiScrollBar DuiVScroll { get; } = new DuiScrollBar();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual DuiControlCollection DUIControls
        {
            // Null when there is no element.
            get { return Element != null ? Element.DuiControls : null; }
        }

        /// <summary>
        /// The control's text is its element's.
        /// </summary>
        public override string Text
        {
            // Without an element the control keeps its own text.
            get { return Element != null ? Element.Text : base.Text; }
            set
            {
                if (Element == null)
                {
                    base.Text = value;
                    return;
                }
                // The element's text is set instead of base.Text, so Control never raises
                // TextChanged itself. It is raised here, even when the value has not changed.
                Element.Text = value;
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lays the element out again in the control's current size and draws it again.
        /// </summary>
        protected virtual void OnSkinRefresh()
        {
            // Sizes the element again before the repaint is requested.
            if (Element != null)
                Element.Size = ClientSize;
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Keeps the element exactly the size of the client area.
            base.OnSizeChanged(e);
            if (Element != null)
                Element.Size = ClientSize;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The element paints onto this control's Graphics, limited to the area being redrawn.
            if (Element != null)
                Element.DrawToBitmap(e.Graphics, e.ClipRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus is taken before the base handler and the element run, so both see the control
            // as already focused.
            if (CanFocus && !Focused)
                Focus();
            base.OnMouseDown(e);
            if (Element != null)
                Element.HostMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Element != null)
                Element.HostMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Element != null)
                Element.HostMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Element != null)
                Element.HostMouseLeave();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (Element != null)
                Element.HostMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Element != null)
                Element.HostMouseWheel(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Element != null)
                Element.HostKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (Element != null)
                Element.HostKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Element != null)
                Element.HostKeyPress(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus is passed to the element only when it lacks it, and the control is repainted
            // so the change in focus shows.
            if (Element != null && !Element.Focused)
                Element.Focus();
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // The element is told it has lost focus, and the repaint clears any focus look.
            if (Element != null)
                Element.HostLostFocus();
            Invalidate();
        }
    }
}
