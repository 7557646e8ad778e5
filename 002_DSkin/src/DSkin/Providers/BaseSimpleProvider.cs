using System;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace DSkin.Providers
{
    /// <summary>
    /// Base class for elements that are simple, i.e. exist on a single HWND.
    /// The following methods must be implemented by derived classes:
    /// <list type="bullet">
    /// <item><description>GetWindowHandle()</description></item>
    /// <item><description>GetName()</description></item>
    /// </list>
    /// </summary>
    public class BaseSimpleProvider : IRawElementProviderSimple
    {
        /// <summary>
        /// Provider options
        /// To work properly, must specify UseComThreading because WinForms use apartment-threaded COM model.
        /// </summary>
        public const int ProviderOptionUseComThreading = 0x20;


        /// <summary>
        /// Specifies a COM interface to host the child elements, or null.
        /// </summary>
        public IRawElementProviderSimple HostRawElementProvider
        {
            // With a window handle, UI Automation gets the default provider of that window as host
            // and merges its properties, such as bounds, with the ones given here. A zero handle
            // yields null.
            get
            {
                if (GetWindowHandle() != IntPtr.Zero)
                {
                    return AutomationInteropProvider.HostProviderFromHandle(GetWindowHandle());
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Returns the handle to the Windows element.
        /// </summary>
        protected virtual IntPtr GetWindowHandle()
        {
            // Derived classes must override this. The base throws, and HostRawElementProvider
            // calls it on every read.
            throw new NotImplementedException();
        }


        /// <summary>
        /// Gets the options specifying a UseComThreading ProviderOption.
        /// </summary>
        public ProviderOptions ProviderOptions
        {
            get
            {
                // Both flags are always reported. UseComThreading keeps calls in the
                // apartment-threaded COM model that Windows Forms needs, as the constant above
                // notes.
                return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
            }
        }


        /// <summary>
        /// Gets an object that supports the control pattern on this element.
        /// </summary>
        public virtual object GetPatternProvider(int patternId)
        {
            // No control patterns by default; subclasses override this to add them.
            return null;
        }


        /// <summary>
        /// Gets the value of a property, such as the value of a control.
        /// </summary>
        public virtual object GetPropertyValue(int propertyId)
        {
            // Only Name and ControlType are answered here. Any other property returns null, so UI
            // Automation takes it from the host provider instead.
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
            {
                return GetName();
            }

            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                return GetControlType();
            }

            return null;
        }


        /// <summary>
        /// Returns the control type of the Windows element.
        /// </summary>
        protected virtual int GetControlType()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Returns the name of the Windows element.
        /// </summary>
        protected virtual string GetName()
        {
            throw new NotImplementedException();
        }
    }
}
