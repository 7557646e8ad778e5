/*
 * Reuses every check box skin setting for a radio button and only raises the default
 * inner-rectangle inset from 3 to 4.
 */
using System.ComponentModel;

namespace DSkin.Skin
{
    /// <summary>
    /// RadioButton的皮肤
    /// </summary>
    public class RadioButtonSkin : CheckBoxSkin
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public RadioButtonSkin()
        {
            // Runs after CheckBoxSkin's constructor has set 3, so both this constructor and
            // DefaultValue give 4.
            InnerRectInflate = 4;
        }

        /// <summary>
        /// 获取或设置当CheckState==Indeterminate时，内部Rect的缩进量，为正值
        /// </summary>
        [DefaultValue(4)]
        public override int InnerRectInflate
        {
            get { return base.InnerRectInflate; }
            set { base.InnerRectInflate = value; }
        }
    }
}
