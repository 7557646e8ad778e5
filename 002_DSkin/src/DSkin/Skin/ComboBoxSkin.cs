/*
 * Extends ButtonSkin with settings for a drop-down list. They cover whether the text is editable,
 * whether the selected item is drawn automatically, whether the list closes after a choice, the
 * list's maximum length and auto-sizing, the arrow, the hover color of items and a left padding
 * for drawn items. It also overrides the ButtonSkin properties TextPadding, TextAlign, Radius and
 * BaseColor to give them combo-box defaults. The constructor assigns those defaults so they agree
 * with the [DefaultValue] attributes.
 */
using System.ComponentModel;
using System.Drawing;
using DSkin.Common;

namespace DSkin.Skin
{
    /// <summary>
    /// 下拉框皮肤类
    /// </summary>
    public class ComboBoxSkin : ButtonSkin
    {
        #region 字段

        /// <summary>
        /// The constructor gives these fields the values of the [DefaultValue] attributes on their
        /// properties.
        /// </summary>
        private bool canEdit;
        private bool autoDrawSelecedItem;
        private bool autoClose;

        /// <summary>
        /// The designer default is 250.
        /// </summary>
        private int maxLength;
        private bool showArrow;
        private Color itemHoverBackColor;
        private int paddingLeft;
        private bool dropDownAutoSize;

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComboBoxSkin()
        {
            // Runs after ButtonSkin's constructor. The first four property assignments below go
            // through the overrides in this class, so the values land in their backing fields.
            this.showArrow = true;
            this.TextPadding = 3;
            this.TextAlign = ContentAlignment.MiddleLeft;
            paddingLeft = 2;
            dropDownAutoSize = true;
            autoDrawSelecedItem = true;
            autoClose = true;
            maxLength = 250;
            // The attribute string "51, 153, 255" is read as red, green and blue, the same three
            // components passed here.
            itemHoverBackColor = Color.FromArgb(51, 153, 255);
            this.Radius = 0;
            this.BaseColor = Color.White;
        }

        /// <summary>
        /// 获取或设置文字到边框的距离
        /// </summary>
        [DefaultValue(3)]
        public override int TextPadding
        {
            // Overridden as an auto-property, so the value lives in this class's own backing field
            // and ButtonSkin's accessor is not called through this type.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置文本内容的对齐方式
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public override ContentAlignment TextAlign
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置控件的圆角大小
        /// </summary>
        [DefaultValue(0)]
        public override int Radius
        {
            // A radius of 0, set in the constructor, means corners are not rounded by default.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置控件的基色
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public override Color BaseColor
        {
            get;
            set;
        }


        /// <summary>
        /// 获取或设置一个值，指示文本框是否是可编辑状态
        /// </summary>
        [Description("是否可以编辑")]
        [DefaultValue(false)]
        public bool CanEdit
        {
            get { return canEdit; }
            set { canEdit = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指示是否自动绘制被选中项目
        /// </summary>
        [Description("是否自动绘制被选中项目")]
        [DefaultValue(true)]
        public bool AutoDrawSelecedItem
        {
            get { return autoDrawSelecedItem; }
            set { autoDrawSelecedItem = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指示当选定某项时是否自动关闭下拉列表
        /// </summary>
        [Category("行为")]
        [DefaultValue(true)]
        [Description("选中项目之后自动关闭下拉框")]
        public bool AutoClose
        {
            get { return autoClose; }
            set { autoClose = value; }
        }

        /// <summary>
        /// 获取或设置下拉控件的最大长度
        /// </summary>
        [Category("行为")]
        [DefaultValue(250)]
        [Description("下拉框最大长度")]
        public int MaxLenght
        {
            // Reads and writes maxLength with no bounds check, so zero or a negative length is
            // stored as given.
            get { return maxLength; }
            set { maxLength = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指示是否绘制下拉箭头
        /// </summary>
        [Description("显示下拉箭头")]
        [DefaultValue(true)]
        public bool ShowArrow
        {
            get { return showArrow; }
            set { showArrow = value; }
        }



        /// <summary>
        /// 获取或设置单列下拉列表项目鼠标移入的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "51, 153, 255")]
        [Description("单列下拉列表项目鼠标移入的背景色")]
        public Color ItemHoverBackColor
        {
            get { return itemHoverBackColor; }
            set { itemHoverBackColor = value; }
        }

        /// <summary>
        /// 获取或设置自动绘制项目的左间距
        /// </summary>
        [DefaultValue(2)]
        [Description("自动绘制项目的左间距")]
        public int PaddingLeft
        {
            get { return paddingLeft; }
            // Set to 2 in the constructor to match the attribute; any int is accepted.
            set { paddingLeft = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指示下拉框是否自适应
        /// </summary>
        [DefaultValue(true)]
        [Description("下拉框自适应")]
        public bool DropDownAutoSize
        {
            get { return dropDownAutoSize; }
            set { dropDownAutoSize = value; }
        }
    }
}
