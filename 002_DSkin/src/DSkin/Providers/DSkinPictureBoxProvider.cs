using System;
using System.Windows.Automation;
using DSkin.Controls;

namespace DSkin.Providers
{
    /// <summary>
    /// DSkinPictureBox UI automation provider allowing Narrator and other accessibility tools
    /// to see and interact with DSkinPictureBox controls.
    /// </summary>
    public class DSkinPictureBoxProvider : BaseSimpleProvider
    {
        private DSkinPictureBox control;
        public DSkinPictureBoxProvider(DSkinPictureBox control)
        {
            this.control = control;
        }

        /// <summary>
        /// Returns the handle to the Windows element.
        /// </summary>
        protected override IntPtr GetWindowHandle()
        {
            return control.Handle;
        }


        /// <summary>
        /// Returns the name of the Windows element.
        /// </summary>
        protected override string GetName()
        {
            // A picture has no caption, so the control's Name is announced. Renaming the control
            // changes what screen readers say.
            return control.Name;
        }


        /// <summary>
        /// Returns the control type of the Windows element.
        /// </summary>
        protected override int GetControlType()
        {
            // Reported as Image. No control pattern is offered, since GetPatternProvider is not
            // overridden.
            return ControlType.Image.Id;
        }
    }
}
