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
    public partial class DSkinTabPageCollectionEditor : CollectionEditor
    {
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
    }
}
