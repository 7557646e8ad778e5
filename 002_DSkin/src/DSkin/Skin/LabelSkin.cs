/*
 * Holds the settings for a text label skin. They cover alignment, rendering mode, padding around
 * the text, whether text is drawn, an ellipsis flag, and an optional text effect described by a
 * color, a custom brush, an effect kind and a strength value. Every property only stores and
 * returns its field, so a change takes effect only where painting code reads it. Only four values
 * need the constructor to match their designer defaults.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Skin
{
    /// <summary>
    /// 文本标签皮肤
    /// </summary>
    public class LabelSkin : BaseSkin
    {
        #region 私有变量

        /// <summary>
        /// The constructor assigns the [DefaultValue] values (TopLeft, true for IsDrawText, Black,
        /// 5); the other fields start at the CLR default.
        /// </summary>
        private bool autoEllipsis;
        private ContentAlignment textAlign;
        /// <summary>
        /// Not set in the constructor, so it starts at SystemDefault, the enum's zero value, which
        /// matches its DefaultValue.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint textRenderMode;
        /// <summary>
        /// Exposed through TextPadding, which is hidden from the property grid and the editor and
        /// is never serialized by the designer, so any value here comes only from code.
        /// </summary>
        private int textPadding;
        /// <summary>
        /// Starts as a Padding with all four sides 0, equal to its "0,0,0,0" DefaultValue.
        /// </summary>
        private Padding textInnerPadding;
        private bool isDrawText;

        private Color effectColor;
        /// <summary>
        /// Null unless set; the setter keeps the caller's brush reference, and nothing in this
        /// class disposes it.
        /// </summary>
        private DSkinBrush textBrush;
        private TextEffects textEffect;
        /// <summary>
        /// Set to 5 in the constructor; there is no range check, so zero or a negative number is
        /// stored as given.
        /// </summary>
        private int effectValue;

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置一个值，指示是否要在控件的右边缘显示省略号 (...)，...代表此控件包含更多文本而无法通过 AutoSize 完全显示
        /// </summary>
        [DefaultValue(false)]
        [Description("获取或设置一个值，指示是否要在控件的右边缘显示省略号 (...)")]
        [Category("外观")]
        public virtual bool AutoEllipsis
        {
            get
            {
                return autoEllipsis;
            }
            set
            {
                autoEllipsis = value;
            }
        }

        /// <summary>
        /// 获取或设置文本与此控件的对齐方式。该属性获取或设置一个值，该值确定此控件的文本显示的对齐方式
        /// </summary>
        [Description("文本对齐方式")]
        [DefaultValue(typeof(ContentAlignment), "TopLeft")]
        [Category("外观")]
        public virtual ContentAlignment TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                textAlign = value;
            }
        }

        /// <summary>
        /// 获取或设置文本的渲染模式
        /// </summary>
        [Category("外观")]
        [Description("文本渲染模式")]
        [DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public virtual System.Drawing.Text.TextRenderingHint TextRenderMode
        {
            get
            {
                return textRenderMode;
            }
            set
            {
                textRenderMode = value;
            }
        }

        /// <summary>
        /// 获取或设置文字到边框的距离
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("文字到边框的距离")]
        [Category("外观")]
        [DefaultValue(0)]
        public virtual int TextPadding
        {
            get
            {
                return textPadding;
            }
            set
            {
                textPadding = value;
            }
        }
        /// <summary>
        /// Unlike TextPadding, this per-side padding is shown in the designer and saved whenever
        /// any side differs from 0.
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Description("文字到各个边框的距离")]
        public Padding TextInnerPadding
        {
            get
            {
                return textInnerPadding;
            }
            set
            {
                textInnerPadding = value;
            }
        }
        /// <summary>
        /// 获取或设置一个值，指示文本是否被绘制。如果Text为null或空白，文本将不被绘制，而不管IsDrawText是否为false
        /// </summary>
        [DefaultValue(true)]
        [Description("是否绘制文字")]
        public virtual bool IsDrawText
        {
            get { return isDrawText; }
            set { isDrawText = value; }
        }

        /// <summary>
        /// 获取或设置绘制文本效果的颜色
        /// </summary>
        [Description("特效颜色")]
        [Category("特效")]
        [DefaultValue(typeof(Color), "Black")]
        public Color EffectColor
        {
            get { return effectColor; }
            set { effectColor = value; }
        }

        /// <summary>
        /// 获取或设置绘制文本效果的自定义文字画笔，如果设置此属性，EffectColor属性将不生效
        /// </summary>
        [Category("特效")]
        [DefaultValue(null)]
        [Description("自定义文本刷")]
        public DSkinBrush TextBrush
        {
            get
            {
                return textBrush;
            }
            set
            {
                textBrush = value;
            }
        }

        /// <summary>
        /// 获取或设置绘制文字效果
        /// </summary>
        [Description("文字特效")]
        [Category("特效")]
        [DefaultValue(TextEffects.None)]
        public TextEffects TextEffect
        {
            get
            {
                return textEffect;
            }
            set
            {
                textEffect = value;
            }
        }

        /// <summary>
        /// 绘制特效的值
        /// </summary>
        [Description("特效效果值")]
        [DefaultValue(5)]
        [Category("特效")]
        public int EffectValue
        {
            get
            {
                return effectValue;
            }
            set
            {
                effectValue = value;
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public LabelSkin()
        {
            // These four values mirror the DefaultValue attributes. The designer omits a property
            // whose value equals its attribute, so if the two fell out of step, a designer-set
            // value equal to the attribute would reload as the constructor's value.
            textAlign = ContentAlignment.TopLeft;
            isDrawText = true;
            effectColor = Color.Black;
            effectValue = 5;
        }
    }
}
