using System;
using System.Windows.Automation;
using DSkin.Controls;

namespace DSkin.Providers
{
    /// <summary>
    /// DSkinLabel UI automation provider allowing Narrator and other accessibility tools
    /// to see and interact with DSkinLabel controls.
    /// </summary>
    public class DSkinLabelProvider : BaseSimpleProvider
    {
        private DSkinLabel control;
        public DSkinLabelProvider(DSkinLabel control)
        {
            this.control = control;
        }

        /// <summary>
        /// Returns the handle to the Windows element.
        /// </summary>
        protected override IntPtr GetWindowHandle()
        {
            // The label's own window hosts this provider, so its bounds come from that window.
            return control.Handle;
        }


        /// <summary>
        /// Returns the name of the Windows element.
        /// </summary>
        protected override string GetName()
        {
            // The visible Text is the announced name, so changing the caption changes what screen
            // readers read. An empty caption gives an empty name.
            return control.Text;
        }


        /// <summary>
        /// Returns the control type of the Windows element.
        /// </summary>
        protected override int GetControlType()
        {
            // Returns ControlType.Text.Id
            return ControlType.Text.Id;
        }
    }
}
