using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;

namespace DSkin.Controls
{
    /// <summary>
    /// Design-time collection editor that lets a tab control's page list hold both plain TabPage
    /// and skinned DSkinTabPage items.
    /// </summary>
    public class DSkinTabPageCollectionEditor : CollectionEditor
    {
        public DSkinTabPageCollectionEditor(Type type)
            : base(type)
        {
        }

        #region M:CanSelectMultipleInstances()


        /// <summary>
        /// Indicates whether the user can select multiple instances and add them to the <see cref="T:System.Windows.Forms.TabControl"/>.
        /// </summary>
        /// <returns>
        /// Returns true if multiple instances of a class can be specified; otherwise, false.
        /// </returns>
        protected override bool CanSelectMultipleInstances()
        {
            // Returning true allows several pages to be picked at once in the editor's list.
            return true;
        }
        #endregion

        #region M:CreateNewItemTypes()


        /// <summary>
        /// Gets the page types that can be added to a <see cref="T:System.Windows.Forms.TabControl"/>.
        /// </summary>
        /// <returns>
        /// An array of types that can be used to create new pages.
        /// </returns>
        protected override Type[] CreateNewItemTypes()
        {
            // The order sets what the editor's Add button offers, with DSkinTabPage listed before
            // the plain TabPage.
            return new Type[2]
            {
                typeof (DSkinTabPage),
                typeof (TabPage)
            };
        }
        #endregion

        #region M:CreateInstance(System.Type)


        /// <summary>
        /// Creates an instance of the specified type.
        /// </summary>
        /// <param name="itemType">The type of the new item.
        /// </param>
        /// <returns>
        /// A new object that inherits from <see cref="T:System.Windows.Forms.TabPage"/>, or null if the type is not supported.
        /// </returns>
        protected override object CreateInstance(Type itemType)
        {
            object obj = (object)null;
            if (itemType == typeof (TabPage))
                obj = (object)new TabPage();

            // Both checks compare the exact type, so a subclass of TabPage or DSkinTabPage matches
            // neither and the method returns null.
            if (itemType == typeof(DSkinTabPage))
                obj = (object)new DSkinTabPage();
            return obj;
        }
        #endregion
    }
}
