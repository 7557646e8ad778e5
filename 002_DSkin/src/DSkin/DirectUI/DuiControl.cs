using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>
    /// The root element of a host control: it fills the host's client area and takes the host's
    /// mouse and keys to the elements under it. It is drawn in the host's back colour.
    /// </summary>
    public class DuiControl : DuiBaseControl
    {
        public DuiControl(Control host)
        {
            HostControl = host;
            Size = host.ClientSize;
            BackColor = host.BackColor;
            host.BackColorChanged += (sender, e) => BackColor = host.BackColor;
            host.SizeChanged += (sender, e) => Size = host.ClientSize;
            host.MouseDown += (sender, e) => HostMouseDown(e);
            host.MouseUp += (sender, e) => HostMouseUp(e);
            host.MouseMove += (sender, e) => HostMouseMove(e);
            host.MouseLeave += (sender, e) => HostMouseLeave();
            host.MouseDoubleClick += (sender, e) => HostMouseDoubleClick(e);
            host.MouseWheel += (sender, e) => HostMouseWheel(e);
            host.KeyDown += (sender, e) => HostKeyDown(e);
            host.KeyUp += (sender, e) => HostKeyUp(e);
            host.KeyPress += (sender, e) => HostKeyPress(e);
            host.LostFocus += (sender, e) => HostLostFocus();
        }
    }
}
