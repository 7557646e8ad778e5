/*
 * Holds the designer-editable look and behaviour settings of a DSkin text box as plain fields,
 * each exposed through a property that carries property-grid attributes. The constructor seeds
 * only the fields whose intended starting value differs from the CLR zero value, so that every
 * property with a DefaultValue starts equal to it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using DSkin.Controls;

namespace DSkin.Skin
{
    /// <summary>
    /// Designer-facing settings for the text box. It only holds values and draws nothing. Every
    /// accessor just reads or writes its field, with no range check, no null check and no change
    /// event, so a new value has effect only when the consumer next reads it.
    /// </summary>
    public class TextBoxSkin : BaseSkin
    {
        /// <summary>
        /// 文本框获得焦点时是否隐藏水印
        /// </summary>
        private bool focusHideWaterText;
        /// <summary>
        /// 水印标题
        /// </summary>
        private string waterText;
        /// <summary>
        /// 水印标题字体
        /// </summary>
        private System.Drawing.Font waterFont;
        /// <summary>
        /// 水印标题颜色
        /// </summary>
        private System.Drawing.Color waterColor;
        /// <summary>
        /// 水印标题偏移位置
        /// </summary>
        private System.Drawing.Point waterTextOffset;
        /// <summary>
        /// Rendering hint for the watermark only, kept apart from textRenderMode so the two can
        /// differ. Both start at SystemDefault because it is the zero member of TextRenderingHint,
        /// which also matches their declared defaults.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint waterTextTextRenderMode;
        /// <summary>
        /// 被选中的文字背景颜色
        /// </summary>
        private System.Drawing.Color selectionBackColor;
        /// <summary>
        /// Starts at 12 from the constructor, the same value RollSize declares as its default.
        /// </summary>
        private int rollSize;
        private System.Drawing.Text.TextRenderingHint textRenderMode;
        private bool multiline;
        /// <summary>
        /// 光标颜色
        /// </summary>
        private System.Drawing.Color caretColor;
        /// <summary>
        /// 选中的文字颜色
        /// </summary>
        private System.Drawing.Color selectionColor;
        /// <summary>
        /// Left at Color.Empty, which is also FocusedBorderColor's declared default, so a new
        /// instance needs no assignment here.
        /// </summary>
        private System.Drawing.Color focusedBorderColor;
        /// <summary>
        /// showScrollBar and allowPasteImage are the only booleans the constructor sets to true.
        /// The others stay false, and maxLength stays 0, all matching their attributes.
        /// </summary>
        private bool showScrollBar;
        private System.Windows.Forms.HorizontalAlignment textAlign;
        private bool allowPasteImage;
        private int maxLength;
        /// <summary>
        /// WaterText, WaterFont and WaterTextOffset declare no DefaultValue, so the designer has no
        /// declared default to compare them with or to reset them to. They start as null, null and
        /// Point(0,0).
        /// </summary>
        [System.ComponentModel.Description("水印文字")]
        [System.ComponentModel.Category("DSkin")]
        public string WaterText
        { get { return waterText; } set { waterText = value; } }
        [System.ComponentModel.Description("水印文字字体")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Font WaterFont
        { get { return waterFont; } set { waterFont = value; } }
        /// <summary>
        /// DefaultValue only tells the designer when to skip serializing a value and what Reset
        /// restores; the constructor assigns those values, and the fields without one start at
        /// their CLR default: Color.Empty, false, 0, null or the first enum member.
        /// </summary>
        [System.ComponentModel.Description("水印文字颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Color WaterColor
        { get { return waterColor; } set { waterColor = value; } }
        /// <summary>
        /// Point is a value type, so callers get a copy and must assign a whole new Point to move
        /// the watermark. Setting X on the returned value changes nothing stored.
        /// </summary>
        [System.ComponentModel.Category("DSkin")]
        [System.ComponentModel.Description("水印文字偏移位置")]
        public System.Drawing.Point WaterTextOffset
        { get { return waterTextOffset; } set { waterTextOffset = value; } }
        [System.ComponentModel.Description("水印文本渲染模式")]
        [System.ComponentModel.Category("DSkin")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public System.Drawing.Text.TextRenderingHint WaterTextTextRenderMode
        { get { return waterTextTextRenderMode; } set { waterTextTextRenderMode = value; } }
        /// <summary>
        /// From here down the properties carry no Category attribute, so the property grid lists
        /// them under its default Misc group instead of DSkin.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("获取焦点隐藏水印")]
        public bool FocusHideWaterText
        { get { return focusHideWaterText; } set { focusHideWaterText = value; } }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Empty")]
        [System.ComponentModel.Description("文本框获得焦点时边框颜色")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Color FocusedBorderColor
        { get { return focusedBorderColor; } set { focusedBorderColor = value; } }
        [System.ComponentModel.Description("滚轮每格滚动的像素")]
        [System.ComponentModel.DefaultValue(12)]
        public int RollSize
        { get { return rollSize; } set { rollSize = value; } }
        [System.ComponentModel.Description("文字渲染模式")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public System.Drawing.Text.TextRenderingHint TextRenderMode
        { get { return textRenderMode; } set { textRenderMode = value; } }
        [System.ComponentModel.Description("是否多行")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Multiline
        { get { return multiline; } set { multiline = value; } }
        /// <summary>
        /// The Color type converter turns the string ControlText into SystemColors.ControlText, the
        /// same value the constructor assigns. A fresh instance therefore compares equal to the
        /// default and is not serialized.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        [System.ComponentModel.Description("光标颜色")]
        public System.Drawing.Color CaretColor
        { get { return caretColor; } set { caretColor = value; } }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
        [System.ComponentModel.Description("被选中的文字背景颜色")]
        public System.Drawing.Color SelectionBackColor
        { get { return selectionBackColor; } set { selectionBackColor = value; } }
        [System.ComponentModel.Description("被选中的文字颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "White")]
        public System.Drawing.Color SelectionColor
        { get { return selectionColor; } set { selectionColor = value; } }
        [System.ComponentModel.Description("显示滚动条")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowScrollBar
        { get { return showScrollBar; } set { showScrollBar = value; } }
        /// <summary>
        /// HorizontalAlignment.Left is the enum's zero member, so the unassigned field already
        /// equals this default.
        /// </summary>
        [System.ComponentModel.Description("文本对齐方式，只支持单行模式")]
        [System.ComponentModel.DefaultValue(HorizontalAlignment.Left)]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        { get { return textAlign; } set { textAlign = value; } }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("是否允许粘贴图片")]
        public bool AllowPasteImage
        { get { return allowPasteImage; } set { allowPasteImage = value; } }
        /// <summary>
        /// Zero is both the CLR default and the declared default, so the constructor leaves
        /// maxLength untouched.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("最大长度")]
        public int MaxLength
        { get { return maxLength; } set { maxLength = value; } }
        /// <summary>
        /// 构造
        /// </summary>
        public TextBoxSkin()
        {
            // Each assignment here must agree with the DefaultValue on its property; for example,
            // WaterColor declares Gray and gets Color.Gray. If one side changes alone, the
            // designer writes the constructor's value into every form that uses the skin, and
            // Reset restores the attribute's value instead.
            waterColor = Color.Gray;
            rollSize = 12;
            caretColor = SystemColors.ControlText;
            selectionBackColor = Color.Gray;
            selectionColor = Color.White;
            showScrollBar = true;
            allowPasteImage = true;
        }
    }

}
