/*
 * Subclasses an existing control's window so that paint, erase, key-down, scroll, left-button and
 * wheel messages raise Invalidated, covering the control's full area, before the control handles
 * the message. The hook attaches in the constructor and lets go of the window when the owner is
 * disposed.
 */
using System;
using System.Windows.Forms;

namespace DSkin.Common
{
    internal class HookControl : NativeWindow,IDisposable
    {
        private Control owner;

        public HookControl(Control control)
        {
            this.owner = control;
            owner.Disposed += new EventHandler(owner_Disposed);
            // Reading control.Handle creates the window if it does not exist yet, so the hook
            // always has a real handle to subclass.
            AssignHandle(control.Handle);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            OnInvalidated(new InvalidateEventArgs(new System.Drawing.Rectangle(0, 0, owner.Width, owner.Height)));
        }

        private void owner_Disposed(object sender, EventArgs e)
        {
            // Releasing the handle here stops the hook from intercepting messages for a window
            // that is being destroyed.
            Dispose();
        }

        public void Dispose()
        {
            ReleaseHandle();
        }

        public event EventHandler<InvalidateEventArgs> Invalidated;

        protected void OnInvalidated(InvalidateEventArgs e)
        {
            if (Invalidated != null)
            {
                // The owner control is the sender, not the hook, so handlers see the control they
                // subscribed for.
                Invalidated(owner, e);
            }
        }


        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_PAINT:
                case Win32.WM_ERASEBKGND:
                case Win32.WM_KEYDOWN:
                case Win32.WM_HSCROLL:
                case Win32.WM_VSCROLL:
                case Win32.WM_LBUTTONDOWN:
                case Win32.WM_MOUSEWHEEL:
                    // The rectangle starts at 0,0 and uses the owner's Width and Height, so the
                    // whole control is reported each time.
                    OnInvalidated(new InvalidateEventArgs(new System.Drawing.Rectangle(0, 0, owner.Width, owner.Height)));
                    break;

            }
            // The base call comes after the event so the control still processes every message.
            base.WndProc(ref m);
        }
    }
}
