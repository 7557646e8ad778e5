using System;
using System.Windows.Automation;
using DSkin.Controls;

namespace DSkin.Providers
{
    /// <summary>
    /// DSkinButton UI automation provider allowing Narrator and other accessibility tools
    /// to see and interact with DSkinButton controls.
    /// </summary>
    public class DSkinButtonProvider : BaseSimpleProvider
    {
        private DSkinButton control;
        public DSkinButtonProvider(DSkinButton control)
        { 
            this.control = control;
        }

        /// <summary>
        /// Returns the handle to the Windows element.
        /// </summary>
        protected override IntPtr GetWindowHandle()
        {
            // Bounds and focus come from the host provider of this button's own window.
            return control.Handle;
        }


        /// <summary>
        /// Returns the name of the Windows element.
        /// </summary>
        protected override string GetName()
        {
            // Name, not the caption Text, is announced and matched by tools, so it stays the same
            // when the caption changes.
            return control.Name;
        }


        /// <summary>
        /// Returns the control type of the Windows element.
        /// </summary>
        protected override int GetControlType()
        {
            return ControlType.Button.Id;
        }
    }
}
