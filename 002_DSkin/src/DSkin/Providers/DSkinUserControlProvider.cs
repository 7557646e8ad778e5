using System;
using System.Windows.Automation;
using DSkin.Controls;

namespace DSkin.Providers
{
    /// <summary>
    /// Exposes a DSkinUserControl through its own window handle, named by its Name property.
    /// </summary>
    public class DSkinUserControlProvider : BaseSimpleProvider
    {
        private DSkinUserControl control;
        public DSkinUserControlProvider(DSkinUserControl control)
        {
            this.control = control;
        }

        /// <summary>
        /// Returns the handle to the Windows element.
        /// </summary>
        protected override IntPtr GetWindowHandle()
        {
            // Reading Handle creates the window if it does not exist yet.
            return control.Handle;
        }


        /// <summary>
        /// Returns the name of the Windows element.
        /// </summary>
        protected override string GetName()
        {
            return control.Name;
        }
    }
}
