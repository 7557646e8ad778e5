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
    /// event, so a new value has effect only when the consumer next reads it. Each get and set is
    /// marked NoInlining, so the JIT keeps it as a real call instead of folding it into the caller.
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
        /// This hint is separate from textRenderMode, so the placeholder and the typed text can use
        /// different rendering.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint waterTextTextRenderMode;
        /// <summary>
        /// 被选中的文字背景颜色
        /// </summary>
        private System.Drawing.Color selectionBackColor;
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
        private System.Drawing.Color focusedBorderColor;
        private bool showScrollBar;
        private System.Windows.Forms.HorizontalAlignment textAlign;
        private bool allowPasteImage;
        private int maxLength;
        /// <summary>
        /// Stored exactly as given, including null.
        /// </summary>
        [System.ComponentModel.Description("水印文字")]
        [System.ComponentModel.Category("DSkin")]
        public string WaterText
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return waterText; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { waterText = value; } }
        /// <summary>
        /// The setter keeps the caller's Font object itself, not a copy, so disposing that font
        /// elsewhere also affects this setting. Null is stored as given.
        /// </summary>
        [System.ComponentModel.Description("水印文字字体")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Font WaterFont
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return waterFont; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { waterFont = value; } }
        /// <summary>
        /// DefaultValue only tells the designer when to skip serializing a value and what Reset
        /// restores; the constructor assigns those values, and the fields without one start at
        /// their CLR default: Color.Empty, false, 0, null or the first enum member.
        /// </summary>
        [System.ComponentModel.Description("水印文字颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Color WaterColor
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return waterColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { waterColor = value; } }
        [System.ComponentModel.Category("DSkin")]
        [System.ComponentModel.Description("水印文字偏移位置")]
        public System.Drawing.Point WaterTextOffset
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return waterTextOffset; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { waterTextOffset = value; } }
        [System.ComponentModel.Description("水印文本渲染模式")]
        [System.ComponentModel.Category("DSkin")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public System.Drawing.Text.TextRenderingHint WaterTextTextRenderMode
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return waterTextTextRenderMode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { waterTextTextRenderMode = value; } }
        /// <summary>
        /// This property has no Category attribute, so the PropertyGrid lists it under Misc rather
        /// than DSkin.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("获取焦点隐藏水印")]
        public bool FocusHideWaterText
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return focusHideWaterText; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { focusHideWaterText = value; } }
        /// <summary>
        /// Color.Empty differs from every real color, Color.Transparent included, so IsEmpty can
        /// tell "not set" apart from a chosen color.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Empty")]
        [System.ComponentModel.Description("文本框获得焦点时边框颜色")]
        [System.ComponentModel.Category("DSkin")]
        public System.Drawing.Color FocusedBorderColor
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return focusedBorderColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { focusedBorderColor = value; } }
        /// <summary>
        /// From here on, no property carries a Category attribute, so all of them fall under Misc
        /// in the PropertyGrid. Any int is stored, including zero and negative values.
        /// </summary>
        [System.ComponentModel.Description("滚轮每格滚动的像素")]
        [System.ComponentModel.DefaultValue(12)]
        public int RollSize
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return rollSize; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { rollSize = value; } }
        [System.ComponentModel.Description("文字渲染模式")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public System.Drawing.Text.TextRenderingHint TextRenderMode
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return textRenderMode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { textRenderMode = value; } }
        [System.ComponentModel.Description("是否多行")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Multiline
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return multiline; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { multiline = value; } }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        [System.ComponentModel.Description("光标颜色")]
        public System.Drawing.Color CaretColor
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return caretColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { caretColor = value; } }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
        [System.ComponentModel.Description("被选中的文字背景颜色")]
        public System.Drawing.Color SelectionBackColor
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return selectionBackColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { selectionBackColor = value; } }
        [System.ComponentModel.Description("被选中的文字颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "White")]
        public System.Drawing.Color SelectionColor
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return selectionColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { selectionColor = value; } }
        [System.ComponentModel.Description("显示滚动条")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowScrollBar
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return showScrollBar; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { showScrollBar = value; } }
        [System.ComponentModel.Description("文本对齐方式，只支持单行模式")]
        [System.ComponentModel.DefaultValue(HorizontalAlignment.Left)]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return textAlign; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { textAlign = value; } }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("是否允许粘贴图片")]
        public bool AllowPasteImage
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return allowPasteImage; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { allowPasteImage = value; } }
        /// <summary>
        /// Any int is stored, negative values included; nothing in this class limits the range.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("最大长度")]
        public int MaxLength
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return maxLength; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { maxLength = value; } }
        /// <summary>
        /// 构造
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TextBoxSkin()
        {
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
