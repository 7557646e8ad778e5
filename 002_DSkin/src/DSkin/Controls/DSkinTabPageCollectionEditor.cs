using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace DSkin.Controls
{
    /// <summary>
    /// Allows user to add/edit/delete instances of DSkinTabPage type to DSkinTabControl; the page
    /// types it offers are in DSkinTabPageCollectionEditor.2.cs.
    /// </summary>
    public partial class DSkinTabPageCollectionEditor : CollectionEditor
    {
        public DSkinTabPageCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// 可以选择多个实例
        /// </summary>
        /// <returns></returns>
        protected override bool CanSelectMultipleInstances()
        {
            // Lets the editor select several pages at once.
            return true;
        }

        /// <summary>
        /// Override to create DSkinTabPage instances
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        protected override object CreateInstance(Type itemType)
        {
            object obj = null;

            // Check if the type is DSkinTabPage
            if (itemType.Name == typeof(DSkin.Controls.DSkinTabPage).Name)
            {
                // Created directly rather than through the designer host, so this page is built
                // without the base class's designer services.
                obj = new DSkin.Controls.DSkinTabPage();
            }

            // Falls back to the base editor for any type not matched by name above, so obj is
            // never left null here.
            if (object.ReferenceEquals(obj, null))
            {
                obj = base.CreateInstance(itemType);
            }

            return obj;
        }
    }
}
