/*
 * Holds the look and behavior settings for a check box skin. These include nine optional images,
 * one for each pairing of unchecked, checked or indeterminate with normal, hover or pressed. They
 * also cover the check square's size, spacing, border, flag and back colors, the text's disabled
 * color, rendering hint and offset, and the AutoCheck and ThreeState flags. Every property only
 * stores and returns a value, with no range check and no change notification, so painting code has
 * to read the values when it draws. The constructor assigns each designer default that is not the
 * CLR zero value, so a new skin already matches its [DefaultValue] attributes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DSkin.Common;
using System.Windows.Forms;

namespace DSkin.Skin
{
    /// <summary>
    /// 复选框皮肤显示类
    /// </summary>
    public class CheckBoxSkin : BaseSkin
    {
        #region Fields

        /// <summary>
        /// Copied from DesignMode once in the constructor and assigned nowhere else, so it keeps
        /// the value DesignMode had when the skin was built.
        /// </summary>
        private bool isDesignMode;
        /// <summary>
        /// The inverse of Enabled as read in the constructor; like isDesignMode it is assigned only
        /// there, so a later change to Enabled does not reach it.
        /// </summary>
        private bool isDisable;

        /// <summary>
        /// First of nine image slots, one per check state and mouse phase; all start null, and this
        /// class never fills one slot from another.
        /// </summary>
        private Image uncheckedNormalImage;
        private Image uncheckedHoverImage;
        private Image uncheckedPressedImage;

        private Image checkedNormalImage;
        private Image checkedHoverImage;
        private Image checkedPressedImage;

        private Image indeterminateNormalImage;
        private Image indeterminateHoverImage;
        private Image indeterminatePressedImage;

        /// <summary>
        /// The constructor gives the layout fields below the values of their [DefaultValue]
        /// attributes.
        /// </summary>
        private bool adaptImage;
        private int innerPaddingWidth;
        /// <summary>
        /// Side of the check square; width and height are the same, so the default 14 gives a 14 by
        /// 14 square.
        /// </summary>
        private int checkRectWidth;
        private int spaceBetweenCheckMarkAndText;
        /// <summary>
        /// The constructor writes this field directly instead of going through the virtual
        /// InnerRectInflate, so an override's setter does not run during base construction.
        /// </summary>
        private int innerRectInflate;

        /// <summary>
        /// The constructor assigns the designer defaults, such as DodgerBlue or Gray.
        /// </summary>
        private Color checkRectColor;
        private Color checkRectColorDisabled;
        /// <summary>
        /// The attribute string "93, 151, 2" is read by the color converter as red, green and blue,
        /// which is why the constructor passes the same three numbers to Color.FromArgb.
        /// </summary>
        private Color checkFlagColor;
        private Color checkFlagColorDisabled;

        /// <summary>
        /// The normal and highlight back colors share the default 246, 239, 219, so a skin left at
        /// its defaults has the two equal.
        /// </summary>
        private Color checkRectBackColorNormal;
        private Color checkRectBackColorHighLight;
        private Color checkRectBackColorPressed;
        private Color checkRectBackColorDisabled;

        /// <summary>
        /// The designer default, MiddleLeft, is assigned in the constructor.
        /// </summary>
        private ContentAlignment checkAlign;

        private Color textColorDisabled;
        /// <summary>
        /// Not set in the constructor, so it starts at the enum's zero value, SystemDefault, which
        /// is also its DefaultValue.
        /// </summary>
        private TextRenderingHint textRenderingHint;
        /// <summary>
        /// Starts at (0, 0), the default Point, which matches the "0,0" DefaultValue without any
        /// assignment.
        /// </summary>
        private Point textOffset;
        #endregion

        /// <summary>
        /// 获取一个值，指示控件图像是否被适应控件
        /// </summary>
        [Description("控件适应图片大小，否则图片将缩放以适应控件")]
        [DefaultValue(false)]
        public virtual bool AdaptImage
        {
            // Not assigned in the constructor; false is both the CLR default and the attribute
            // value.
            get { return adaptImage; }
            set { adaptImage = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指示是否能够自动更改状态
        /// </summary>
        [DefaultValue(true)]
        [Description("点击后自动更改状态")]
        public bool AutoCheck
        {
            // The constructor sets it to true, the designer default.
            get;
            set;
        }

        #region Image


        /// <summary>
        /// 获取或设置未选定时的背景图
        /// </summary>
        [Description("未选定时的图像")]
        [DefaultValue(null)]
        public Image UncheckedNormal
        {
            // The setter keeps the caller's image reference as given; the skin does not dispose an
            // image it replaces.
            get { return uncheckedNormalImage; }
            set { uncheckedNormalImage = value; }
        }

        /// <summary>
        /// 获取或设置未选定鼠标移入时的背景图
        /// </summary>
        [DefaultValue(null)]
        [Description("未选定时鼠标移入的图像")]
        public Image UncheckedHover
        {
            get { return uncheckedHoverImage; }
            set { uncheckedHoverImage = value; }
        }

        /// <summary>
        /// 获取或设置未选定鼠标按下时的背景图
        /// </summary>
        [Description("未选定时鼠标按下的图像")]
        [DefaultValue(null)]
        public Image UncheckedPressed
        {
            get { return uncheckedPressedImage; }
            set { uncheckedPressedImage = value; }
        }

        /// <summary>
        /// 获取或设置选定时的背景图
        /// </summary>
        [Description("选定时的图像")]
        [DefaultValue(null)]
        public Image CheckedNormal
        {
            get { return checkedNormalImage; }
            set { checkedNormalImage = value; }
        }

        /// <summary>
        /// 获取或设置选定鼠标移入时的背景图
        /// </summary>
        [DefaultValue(null)]
        [Description("选定时鼠标移入的图像")]
        public Image CheckedHover
        {
            get { return checkedHoverImage; }
            set { checkedHoverImage = value; }
        }

        /// <summary>
        /// 获取或设置选定鼠标按下时的背景图
        /// </summary>
        [DefaultValue(null)]
        [Description("选定时鼠标按下的图像")]
        public Image CheckedPressed
        {
            get { return checkedPressedImage; }
            set { checkedPressedImage = value; }
        }

        /// <summary>
        /// 获取或设置半选定时的背景图
        /// </summary>
        [DefaultValue(null)]
        [Description("半选定时的图像")]
        public virtual Image IndeterminateNormal
        {
            get
            {
                return indeterminateNormalImage;
            }
            set
            {
                indeterminateNormalImage = value;
            }
        }

        /// <summary>
        /// 获取或设置半选定时鼠标移入的背景图
        /// </summary>
        [Description("半选定时鼠标移入的图像")]
        [DefaultValue(null)]
        public virtual Image IndeterminateHover
        {
            get
            {
                return indeterminateHoverImage;
            }
            set
            {
                indeterminateHoverImage = value;
            }

        }

        /// <summary>
        /// 获取或设置半选定时鼠标按下的背景图
        /// </summary>
        [DefaultValue(null)]
        [Description("半选定时鼠标按下的图像")]
        public virtual Image IndeterminatePressed
        {
            get
            {
                return indeterminatePressedImage;

            }
            set
            {
                indeterminatePressedImage = value;
            }
        }
        #endregion

        /// <summary>
        /// 获取或设置是三种状态
        /// </summary>
        [Description("是否是三种状态")]
        [DefaultValue(false)]
        public virtual bool ThreeState
        {
            get;
            // Left at false by the constructor, which matches its DefaultValue.
            set;
        }

        /// <summary>
        /// 内部填充宽度
        /// </summary>
        [DefaultValue(2)]
        [Description("内部填充宽度")]
        public int InnerPaddingWidth
        {
            get { return innerPaddingWidth; }
            // No range check: zero or a negative width is stored as given.
            set { innerPaddingWidth = value; }
        }

        /// <summary>
        /// 获取或设置Check标记的外部方块的宽度，宽度与高度是相等的
        /// </summary>
        [DefaultValue(14)]
        [Description("获取或设置Check标记的外部方块的宽度，宽度与高度是相等的")]
        public int CheckRectWidth
        {
            get { return checkRectWidth; }
            // Any int is accepted here, including values that would leave no room for the square.
            set { checkRectWidth = value; }
        }

        /// <summary>
        /// 获取或设置当CheckState==Indeterminate时，内部Rect的缩进量，为正值
        /// </summary>
        [DefaultValue(3)]
        [Description("获取或设置当CheckState==Indeterminate时，内部Rect的缩进量，为正值")]
        public virtual int InnerRectInflate
        {
            get { return innerRectInflate; }
            // Virtual so RadioButtonSkin can attach a different DefaultValue; both accessors still
            // read and write the same field.
            set { innerRectInflate = value; }
        }

        /// <summary>
        /// 选择框和文字的距离
        /// </summary>
        [Description("选择框和文字的距离")]
        [DefaultValue(3)]
        public int SpaceBetweenCheckMarkAndText
        {
            get { return spaceBetweenCheckMarkAndText; }
            set { spaceBetweenCheckMarkAndText = value; }
        }


        /// <summary>
        /// 获取或设置选中时的Rect颜色
        /// </summary>
        [Description("选择框边框颜色")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        public Color CheckRectColor
        {
            get { return checkRectColor; }
            set { checkRectColor = value; }
        }

        /// <summary>
        /// 获取或设置禁用时的CheckRect颜色
        /// </summary>
        [Description("禁用时的选择框边框颜色")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color CheckRectColorDisabled
        {
            get { return checkRectColorDisabled; }
            set { checkRectColorDisabled = value; }
        }

        /// <summary>
        /// 获取或设置选中标志的颜色
        /// </summary>
        [DefaultValue(typeof(Color), "93, 151, 2")]
        [Description("选中的颜色")]
        public Color CheckFlagColor
        {
            get { return checkFlagColor; }
            set { checkFlagColor = value; }
        }

        /// <summary>
        /// 获取或设置被禁用时的选中标志的颜色
        /// </summary>
        [Description("禁用时的选中的颜色")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color CheckFlagColorDisabled
        {
            get { return checkFlagColorDisabled; }
            set { checkFlagColorDisabled = value; }
        }

        /// <summary>
        /// 获取或设置CheckRect的背景色
        /// </summary>
        [Description("选择框背景颜色")]
        [DefaultValue(typeof(Color), "246, 239, 219")]
        public Color CheckRectBackColorNormal
        {
            get { return checkRectBackColorNormal; }
            set { checkRectBackColorNormal = value; }
        }

        /// <summary>
        /// 获取或设置被高亮的背景颜色
        /// </summary>
        [DefaultValue(typeof(Color), "246, 239, 219")]
        [Description("选择框高亮的背景色")]
        public Color CheckRectBackColorHighLight
        {
            get { return checkRectBackColorHighLight; }
            set { checkRectBackColorHighLight = value; }
        }

        /// <summary>
        /// 获取或设置被按下时的Check标志背景颜色
        /// </summary>
        [Description("选择框按下时候的背景色")]
        [DefaultValue(typeof(Color), "239, 226, 188")]
        public Color CheckRectBackColorPressed
        {
            get { return checkRectBackColorPressed; }
            set { checkRectBackColorPressed = value; }
        }

        /// <summary>
        /// 获取或设置被禁用时的背景颜色
        /// </summary>
        [Description("禁用时选择框背景色")]
        [DefaultValue(typeof(Color), "Silver")]
        public Color CheckRectBackColorDisabled
        {
            get { return checkRectBackColorDisabled; }
            set { checkRectBackColorDisabled = value; }
        }

        /// <summary>
        /// 获取或设置CheckBox的位置
        /// </summary>
        [Description("复选框位置")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment CheckAlign
        {
            get { return checkAlign; }
            // Starts as MiddleLeft, set in the constructor; it is not the enum's zero value, so
            // leaving it unassigned would break the match with the attribute.
            set { checkAlign = value; }
        }

        /// <summary>
        /// 获取或设置禁用时的文字颜色
        /// </summary>
        [Description("禁用时的文字颜色")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color TextColorDisabled
        {
            get { return textColorDisabled; }
            set { textColorDisabled = value; }
        }

        /// <summary>
        /// 获取或设置用于文本绘制的文本渲染模式
        /// </summary>
        [Description("文本渲染模式")]
        [DefaultValue(TextRenderingHint.SystemDefault)]
        public TextRenderingHint TextRenderingHint
        {
            get { return textRenderingHint; }
            set { textRenderingHint = value; }
        }

        /// <summary>
        /// 获取或设置文本偏移
        /// </summary>
        [Description("文本偏移")]
        [DefaultValue(typeof(Point), "0,0")]
        public Point TextOffset
        {
            get { return textOffset; }
            set { textOffset = value; }
        }


        /// <summary>
        /// 复选框皮肤显示类的构造函数
        /// </summary>
        public CheckBoxSkin()
        {
            //记录是否是设计模式
            this.isDesignMode = DesignMode;
            // Enabled is read only once here, so an enabled skin gives isDisable false from then
            // on.
            this.isDisable = !Enabled;
            AutoCheck = true;
            // Each value assigned here mirrors the DefaultValue attribute on its property. The
            // Windows Forms designer does not save a property whose value equals that attribute.
            // If the two disagreed, a designer-set value equal to the attribute would not be saved
            // and would reload as the constructor's value.
            innerPaddingWidth = 2;
            checkRectWidth = 14;
            innerRectInflate = 3;
            spaceBetweenCheckMarkAndText = 3;
            checkRectColor = Color.DodgerBlue;
            checkRectColorDisabled = Color.Gray;
            checkFlagColor = Color.FromArgb(93, 151, 2);
            checkFlagColorDisabled = Color.Gray;
            checkRectBackColorNormal = Color.FromArgb(246, 239, 219);
            checkRectBackColorHighLight = Color.FromArgb(246, 239, 219);
            checkRectBackColorPressed = Color.FromArgb(239, 226, 188);
            // Silver is a named color, so it matches the attribute string "Silver" exactly.
            checkRectBackColorDisabled = Color.Silver;
            checkAlign = ContentAlignment.MiddleLeft;
            textColorDisabled = Color.Gray;
        }
    }
}
