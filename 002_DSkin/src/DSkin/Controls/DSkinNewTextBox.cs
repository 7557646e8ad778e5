/*
 * Wraps an inner DuiTextBox editor in a WinForms control so it can be placed on forms and edited
 * in the designer. Nearly every property and method forwards straight to that editor. When the
 * editor reference is null, a getter returns a fixed value and a setter or method does nothing.
 * The editor is created in the constructor, and its LayoutContented and PopupImage events are
 * raised again from this control with the control as sender. Keyboard and focus input flows the
 * other way: each key override gives the event to the editor first and lets the base class run
 * only if the editor did not claim it.
 */
using System;
using System.Windows.Forms;
using DSkin.DirectUI;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DSkin.Common;

namespace DSkin.Controls
{
    /// <summary>
    /// DSkin的文本编辑器（非windows原生控件）
    /// 模仿 System.Windows.Forms.TextBox 开发，参考TextBox的属性事件写法
    /// </summary>
    [Designer("DSkin.Design.DSkinNewTextBoxDesigner,DSkin.Design, Version=16.6.3.33, Culture=neutral, PublicKeyToken=null")]
    [Description("文本编辑器")]
    public class DSkinNewTextBox : DSkinBaseControl
    {
        /// <summary>
        /// Every public member forwards to this inner editor, created with the control; the
        /// fallbacks apply while it is null.
        /// </summary>
        private DuiTextBox m_TextBox;
        /// <summary>
        /// Backing store for the AutoSize override, which keeps its own flag instead of using
        /// base.AutoSize. It starts false, which matches the property's DefaultValue.
        /// </summary>
        private bool m_autoSize;

        /// <summary>
        /// The base constructor runs before this body. Any virtual member of this class that is
        /// reached during base construction therefore still sees m_TextBox as null, and the null
        /// checks throughout cover that window.
        /// </summary>
        public DSkinNewTextBox()
        {
            // Drop is enabled on the host control itself; this class attaches no drag handlers of
            // its own.
            AllowDrop = true;
            // This is the only place the editor is assigned. After this line, every forwarding
            // member reaches this instance.
            m_TextBox = new DuiTextBox();
            // Both subscriptions route editor events to the private handlers below, which raise
            // them again with this control as sender. Nothing in this class removes them.
            m_TextBox.LayoutContented += m_TextBox_LayoutContented;
            m_TextBox.PopupImage += m_TextBox_PopupImage;
        }

        /// <summary>
        /// Only the designer default changes here. DefaultValue does not assign the colour, so the
        /// runtime value still comes from the base class; the designer just treats White as the
        /// value it need not serialize.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value; }

        /// <summary>
        /// Supplies the inner editor as this control's DuiControl, so anything that reads that
        /// member gets the same instance the properties below forward to.
        /// </summary>
        protected override DuiBaseControl DuiControl => m_TextBox;

        /// <summary>
        /// Overridden only to attach attributes: the list is hidden from the property grid and
        /// never written to designer code. The getter returns the base collection unchanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DuiControlCollection DUIControls
        {
            get => base.DUIControls;
        }

        #region AutoSize


        /// <summary>
        /// Browsable and Visible are applied again because Control hides AutoSize from the grid and
        /// does not serialize it. With them, the designer shows the flag and writes it out.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get
            {
                return m_autoSize;
            }
            set
            {
                // Layout is requested only on a real change, so setting the same value twice
                // causes no extra layout pass.
                if(m_autoSize != value)
                {
                    m_autoSize = value;
                    // PerformLayout raises Layout so layout logic can react to the new flag. The
                    // inner editor is not told about AutoSize directly.
                    base.PerformLayout();
                }
            }
        }




        #endregion

        #region WaterText 水印文字

        /// <summary>
        /// 设置或者获取水印文字
        /// </summary> 
        [Description("水印文字")]
        [Category("DSkin")]
        public string WaterText
        {
            get
            {
                // With no editor this falls back to an empty string, whereas SelectedText falls
                // back to null.
                if (m_TextBox != null)
                {
                    return m_TextBox.WaterText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // While the editor is null the value is dropped, not stored, so it is never
                // applied later. The same holds for every forwarding setter in this class.
                if (m_TextBox != null)
                {
                    m_TextBox.WaterText = value;
                }
            }
        }


        /// <summary>
        /// 设置或者获取水印文字字体
        /// </summary>
        [Description("水印文字字体")]
        [Category("DSkin")]
        public Font WaterFont
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.WaterFont;
                }
                else
                {
                    // A null font comes back when there is no editor, so code that measures with
                    // WaterFont has to allow for null.
                    return null;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.WaterFont = value;
                }
            }
        }


        /// <summary>
        /// 设置或者获取水印文字颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Gray")]
        [Description("水印文字颜色")]
        [Category("DSkin")]
        public Color WaterColor
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.WaterColor;
                }
                else
                {
                    // Gray here matches the DefaultValue declared on the property, so a designer
                    // reset and the no-editor case agree.
                    return Color.Gray;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.WaterColor = value;
                }
            }
        }



        /// <summary>
        /// 设置或者获取水印文字偏移位置
        /// </summary>
        [Description("水印文字偏移位置")]
        [Category("DSkin")]
        public System.Drawing.Point WaterTextOffset
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.WaterTextOffset;
                }
                else
                {
                    // Point.Empty is (0, 0), so with no editor the watermark is reported as not
                    // shifted.
                    return Point.Empty;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.WaterTextOffset = value;
                }
            }
        }


        /// <summary>
        /// 获取或设置水印文本渲染模式
        /// </summary>
        [Category("DSkin")]
        [DefaultValue(typeof(TextRenderingHint), "SystemDefault")]
        [Description("水印文本渲染模式")]
        public TextRenderingHint WaterTextTextRenderMode
        {
            get
            {
                if (m_TextBox != null)
                {
                    // The names differ: the public WaterTextTextRenderMode maps onto the editor's
                    // WaterTextRenderingMode.
                    return m_TextBox.WaterTextRenderingMode;
                }
                else
                {
                    return TextRenderingHint.SystemDefault;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.WaterTextRenderingMode = value;
                }
            }
        }



        /// <summary>
        /// 指示是否启用获得焦点后隐藏输入框水印功能
        /// </summary>
        [Description("获取焦点隐藏水印")]
        [DefaultValue(false)]
        public bool FocusHideWaterText
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.FocusHideWaterText;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.FocusHideWaterText = value;
                }
            }
        }


        /// <summary>
        /// 获取或设置文本框获得焦点时的边框颜色
        /// </summary>
        [Category("DSkin")]
        [DefaultValue(typeof(Color), "Empty")]
        [Description("文本框获得焦点时边框颜色")]
        public Color FocusedBorderColor
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.FocusedBorderColor;
                }
                else
                {
                    // Color.Empty matches the DefaultValue declared above.
                    return Color.Empty;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.FocusedBorderColor = value;
                }
            }
        }

        #endregion

        #region ContentHeight 内容高度

        /// <summary>
        /// There is no setter. The value is read from the editor on every access, and 0 is returned
        /// when there is no editor.
        /// </summary>
        public int ContentHeight
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.ContentHeight;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion

        #region vRowCount 行数

        /// <summary>
        /// Hidden from the property grid and read-only. It reports the editor's RowCount, or 0 with
        /// no editor.
        /// </summary>
        [Browsable(false)]
        public int RowCount
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.RowCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion

        #region EnabledRenderKeywords 是否启用渲染关键词

        /// <summary>
        /// 是否启用关键词渲染，KeywordsStyles属性来定义关键词
        /// </summary>
        [Description("是否启用关键词渲染，KeywordsStyles属性来定义关键词")]
        [DefaultValue(false)]
        public bool EnabledRenderKeywords
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.EnabledRenderKeywords;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    // Only the switch is forwarded; the styles themselves live in the collection
                    // exposed by KeywordsStyles.
                    m_TextBox.EnabledRenderKeywords = value;
                }
            }
        }



        #endregion

        #region InnerScrollBar 内部滚动条

        /// <summary>
        /// 获取或设置控件自动滚动条，该滚动条将会自动显示隐藏
        /// </summary> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiScrollBar InnerScrollBar
        {
            // Returns the editor's vScrollBar object. Content serialization makes the designer
            // write that object's properties instead of assigning a new one, which suits a
            // getter-only property.
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.vScrollBar;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// 获取或设置滚轮每格滚动的像素
        /// </summary> 
        [Description("滚轮每格滚动的像素")]
        [DefaultValue(12)]
        public int RollSize
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.RollSize;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.RollSize = value;
                }
            }
        }




        #endregion

        #region vItems 集合


        /// <summary>
        /// Hidden and not serialized. The collection comes from the editor's vItems member, or is
        /// null with no editor, so callers must check for null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<ILayoutElement> Items
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.vItems;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region vPasswordChar 密码框显示的字符


        /// <summary>
        /// 获取或设置密码框显示的字符 
        /// </summary>
        [Description("指示为单行文本编辑控件的密码输入显示的字符")]
        [DefaultValue(typeof(char), "")]
        public char PasswordChar
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.PasswordChar;
                }
                else
                {
                    // The null character '\0' is returned when there is no editor.
                    return '\0';
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.PasswordChar = value;
                }
            }
        }

        #endregion

        #region TextRenderMode 渲染模式

        /// <summary>
        /// 获取或设置文字渲染模式
        /// </summary>
        [DefaultValue(typeof(TextRenderingHint), "SystemDefault")]
        [Description("文字渲染模式")]
        public TextRenderingHint TextRenderMode
        {
            get
            {
                if (m_TextBox != null)
                {
                    // Maps to the editor's TextRenderingMode. The watermark has its own separate
                    // setting in WaterTextTextRenderMode.
                    return m_TextBox.TextRenderingMode;
                }
                else
                {
                    return TextRenderingHint.SystemDefault;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.TextRenderingMode = value;
                }
            }
        }


        #endregion

        #region vCaretIndex 光标位置


        /// <summary>
        /// 获取或设置光标位置
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CaretIndex
        {
            // Hidden and not serialized because the caret position is runtime state. The value
            // reaches the editor as given, with no range check in this class.
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.CaretIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.CaretIndex = value;
                }
            }
        }

        #endregion

        #region vIsInsert 是否插入模式


        /// <summary>
        /// 获取或设置是否插入文字模式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsInsert
        {
            get
            {
                if (m_TextBox != null)
                {
                    // Maps to the editor's vIsInsert member.
                    return m_TextBox.vIsInsert;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.vIsInsert = value;
                }
            }
        }

        #endregion

        #region vMultiline 是否多行


        /// <summary>
        /// 获取或设置是否多行
        /// </summary>
        [DefaultValue(false)]
        [Description("是否多行")]
        public bool Multiline
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.Multiline;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.Multiline = value;
                }
            }
        }

        #endregion

        #region vCaretColor 光标颜色


        /// <summary>
        /// 获取或设置光标颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("光标颜色")]
        public Color CaretColor
        {
            // The inner editor keeps the caret's colour as SelectionForeColor.
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.SelectionForeColor;
                }
                else
                {
                    return Color.Gray;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.SelectionForeColor = value;
                }
            }
        }


        #endregion

        #region vSelectionBackColor 被选中的文字背景颜色


        /// <summary>
        /// 获取或设置被选中文字背景颜色
        /// </summary>
        [Description("被选中的文字背景颜色")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color SelectionBackColor
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.SelectionBackColor;
                }
                else
                {
                    return Color.Gray;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.SelectionBackColor = value;
                }
            }
        }

        #endregion

        #region vSelectionColor 被选中的文字颜色


        /// <summary>
        /// 获取或设置被选中的文字颜色
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Description("被选中的文字颜色")]
        public Color SelectionColor
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.SelectionColor;
                }
                else
                {
                    return Color.White;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.SelectionColor = value;
                }
            }
        }

        #endregion

        #region vSelectionStart 选中的起始位置


        /// <summary>
        /// 获取或设置选中的开始位置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStart
        {
            get
            {
                if (m_TextBox != null)
                {
                    // Neither SelectionStart nor SelectionLength is checked here against the text
                    // length; the editor receives both unchanged.
                    return m_TextBox.SelectionStart;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.SelectionStart = value;
                }
            }
        }


        /// <summary>
        /// 获取或设置选中的文字长度
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.SelectionLength;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.SelectionLength = value;
                }
            }
        }


        /// <summary>
        /// 获取选中的文字
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SelectedText
        {
            // Getter only: the selection is changed through SelectionStart and SelectionLength.
            // With no editor this returns null, not an empty string.
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.SelectedText;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region vReadOnly 只读


        /// <summary>
        /// 获取设置只读模式
        /// </summary>
        [DefaultValue(false)]
        [Description("是否只读")]
        public bool ReadOnly
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.ReadOnly;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.ReadOnly = value;
                }
            }
        }

        #endregion

        #region vShowScrollBar 显示滚动条


        /// <summary>
        /// 获取或设置显示滚动条标识
        /// </summary>
        [DefaultValue(true)]
        [Description("显示滚动条")]
        public bool ShowScrollBar
        {
            get
            {
                if (m_TextBox != null)
                {
                    // Returns true with no editor, matching the DefaultValue.
                    return m_TextBox.ShowScrollBar;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.ShowScrollBar = value;
                }
            }
        }
        #endregion

        #region vRightToLeft 从右往左显示


        /// <summary>
        /// 获取或设置从右往左显示
        /// </summary>
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示是否将控件的元素对齐以支持使用从右向左的字体的区域设置。")]
        public bool RightToLeft
        {
            get
            {
                if (m_TextBox != null)
                {
                    // This bool property hides Control.RightToLeft, which is an enum, by name.
                    // Code typed as DSkinNewTextBox gets this bool, while code typed as Control
                    // still reaches the base enum property.
                    return m_TextBox.RightToLeft;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.RightToLeft = value;
                }
            }
        }


        #endregion

        #region vTextAlign 文字对其方式


        /// <summary>
        /// 获取或设置文字对齐方式
        /// </summary> 
        [DefaultValue(HorizontalAlignment.Left)]
        [Description("文本对齐方式，只支持单行模式")]
        public HorizontalAlignment TextAlign
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.TextAlign;
                }
                else
                {
                    return HorizontalAlignment.Left;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.TextAlign = value;
                }
            }
        }


        #endregion

        #region vAllowPasteImage 是否允许粘贴图片


        [Description("是否允许粘贴图片")]
        [DefaultValue(true)]
        public bool AllowPasteImage
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.AllowPasteImage;
                }
                else
                {
                    // Returns true with no editor, matching the DefaultValue.
                    return true;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.AllowPasteImage = value;
                }
            }
        }


        #endregion

        #region vKeywords 关键词集合


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("关键词样式集合")]
        public Collection<KeywordsStyle> KeywordsStyles
        {
            // Content serialization makes the designer add entries to this existing collection.
            // Since there is no setter, the editor's own collection is the one that gets filled,
            // and a null result (no editor) leaves the designer nothing to fill.
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.KeywordsStyles;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region MaxLength 最大长度


        /// <summary>
        /// 指示控件的最大长度
        /// </summary>
        [DefaultValue(0)]
        [Description("最大长度")]
        public int MaxLength
        {
            get
            {
                if (m_TextBox != null)
                {
                    return m_TextBox.MaxLength;
                }
                else
                {
                    // 0 is both the declared DefaultValue and the result when there is no editor.
                    return 0;
                }
            }
            set
            {
                if (m_TextBox != null)
                {
                    m_TextBox.MaxLength = value;
                }
            }
        }
        #endregion

        #region Lines 行

        /// <summary>
        /// 获取所有行
        /// </summary>
        [Browsable(false)]
        public Collection<TextLine> Lines
        {
            get
            {
                if (m_TextBox != null)
                {
                    // Returns the editor's TextLine collection, or null with no editor.
                    return m_TextBox.Lines;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region GetCaretRange 获取光标位置


        /// <summary>
        /// 获取光标位置
        /// </summary>
        /// <returns></returns>
        public Rectangle GetCaretRange()
        {
            if (m_TextBox != null)
            {
                // Returns the editor's rectangle. With no editor, default gives Rectangle.Empty,
                // where X, Y, Width and Height are all 0.
                return m_TextBox.GetCaretRange();
            }

            return default;
        }
        #endregion

        #region LayoutContent 布局


        /// <summary>
        /// 布局
        /// </summary>
        /// <returns></returns>
        public virtual void LayoutContent()
        {
            // Runs the editor's layout directly. Because the method is virtual, a derived control
            // can add work before or after that call.
            if (m_TextBox != null)
            {
                m_TextBox.LayoutContent();
            }
        }

        #endregion

        #region Copy 复制


        /// <summary>
        /// 复制选中文字
        /// </summary>
        public virtual void Copy()
        {
            if (m_TextBox != null)
            {
                // Copies through the editor; nothing happens when there is no editor.
                m_TextBox.Copy();
            }
        }

        #endregion

        #region SelectAll 选中全部


        /// <summary>
        /// 将全部文字设置为已选择
        /// </summary>
        public void SelectAll()
        {
            if (m_TextBox != null)
            {
                m_TextBox.SelectAll();
            }
        }
        #endregion

        #region Paste 粘贴


        /// <summary>
        /// 粘贴
        /// </summary>
        public virtual void Paste()
        {
            if (m_TextBox != null)
            {
                // AllowPasteImage is not checked in this class; the call passes straight through
                // to the editor.
                m_TextBox.Paste();
            }
        }

        #endregion

        #region InsertImage 插入图片

        public DuiPictureBox InsertImage(int index, Image image)
        {
            if (m_TextBox != null)
            {
                // Returns the DuiPictureBox that the editor's vInsertImage produced, or null with
                // no editor. The index is not range-checked in this class.
                return m_TextBox.vInsertImage(index, image);
            }

            return null;
        }


        #endregion

        #region Cut剪切


        /// <summary>
        /// 剪切
        /// </summary>
        public void Cut()
        {
            if (m_TextBox != null)
            {
                // Cut forwards to the editor like Copy and Paste; with no editor nothing happens.
                m_TextBox.Cut();
            }
        }

        #endregion

        #region Undo 撤销


        /// <summary>
        /// 撤销
        /// </summary>
        public void Undo()
        {
            if (m_TextBox != null)
            {
                // Undo forwards to the editor; with no editor nothing happens.
                m_TextBox.Undo();
            }
        }
        #endregion
         

        #region InsertText 通过程序插入文本


        public void InsertText(string text)
        {
            if (m_TextBox != null)
            {
                // Calls vInsertText with only the text, leaving every formatting choice to the
                // editor.
                m_TextBox.vInsertText(text);
            }
        }


        public void InsertText(string text, Font font, Color color)
        {
            if (m_TextBox != null)
            {
                // Calls the four-argument vInsertText, passing null as its second argument and the
                // caller's font and colour for the rest.
                m_TextBox.vInsertText(text, null, font, color);
            }
        }



        #endregion

        #region GetCareIndex 根据坐标获取下标


        /// <summary>
        /// 根据坐标获取指标
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public int GetCareIndex(Point location)
        {
            if (m_TextBox != null)
            {
                // The location is passed on unchanged, so it must be in the coordinate space the
                // editor's GetCareIndex uses. The fallback of 0 cannot be told apart from a real
                // index 0.
                return m_TextBox.GetCareIndex(location);
            }
            return 0;
        }


        /// <summary>
        /// 根据坐标获取行索引
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public int GetLineIndex(Point location)
        {
            if (m_TextBox != null)
            {
                // Same rules as GetCareIndex: the point is passed on unchanged, and 0 with no
                // editor looks the same as the first line.
                return m_TextBox.GetLineIndex(location);
            }
            return 0;
        }


        #endregion

        #region LayoutContented 布局


        /// <summary>
        /// 指示控件的内容布局改变时触发
        /// </summary>
        public event EventHandler LayoutContented;

        /// <summary>
        /// 触发 LayoutContented事件
        /// </summary>
        /// <param name="e">一个 System.EventArgs 包含事件数据。</param>
        protected virtual void OnLayoutContented(EventArgs e)
        {
            // Overrides of this protected virtual method must call the base version, or
            // subscribers to LayoutContented stop being notified.
            if (LayoutContented != null)
            {
                LayoutContented(this, e);
            }
        }

        private void m_TextBox_LayoutContented(object sender, EventArgs e)
        {
            // Order matters here: LayoutContented subscribers run before OnSkinRefresh, so
            // whatever they change is already in place when the refresh runs.
            OnLayoutContented(e);

            OnSkinRefresh();
        }

        #endregion

        #region PopupImage 弹出图片查看事件

        /// <summary>
        /// 触发图片弹出事件
        /// </summary>
        public event EventHandler<PopupImageEventArgs> PopupImage;

        /// <summary>
        /// 触发 PopupImage事件
        /// </summary>
        /// <param name="e">一个 PopupImageEventArgs 包含事件数据。</param>
        protected virtual void OnPopupImage(PopupImageEventArgs e)
        {
            // Overrides must call the base version, or PopupImage subscribers are never notified.
            if (PopupImage != null)
            {
                PopupImage(this, e);
            }
        }


        private void m_TextBox_PopupImage(object sender, PopupImageEventArgs e)
        {
            // The editor's event args object is passed on as it is. Values a handler sets on it
            // are therefore seen by the editor once the handler returns.
            OnPopupImage(e);
        }
        #endregion

        #region 事件重写
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (m_TextBox != null)
            {
                // The editor sees the key first. If it sets Handled, base.OnKeyDown is skipped and
                // the KeyDown event is not raised, so outside handlers receive only the keys the
                // editor leaves unhandled.
                m_TextBox.vOnKeyDownFormControl(e);
            }

            if (e.Handled == false)
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (m_TextBox != null)
            {
                // Same order as OnKeyDown: a key-up that the editor marks as handled never reaches
                // KeyUp subscribers.
                m_TextBox.vOnKeyUpFormControl(e);
            }

            if (e.Handled == false)
            {
                base.OnKeyUp(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (m_TextBox != null)
            {
                // Same order again: a character the editor marks as handled never reaches KeyPress
                // subscribers.
                m_TextBox.vOnKeyPressFormControl(e);
            }

            if (e.Handled == false)
            {
                base.OnKeyPress(e);
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (m_TextBox != null)
            {
                // If the editor sets IsInputKey, base.OnPreviewKeyDown is skipped and the
                // PreviewKeyDown event is not raised. WinForms also delivers a key marked this way
                // as input, so a key such as Tab reaches OnKeyDown instead of being used for
                // dialog navigation.
                m_TextBox.vOnPreviewKeyDownFormControl(e);
            }

            if (e.IsInputKey == false)
            {
                base.OnPreviewKeyDown(e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (m_TextBox != null)
            {
                // The editor is told first, and then base.OnLostFocus raises LostFocus, so
                // LostFocus handlers run after the editor has done its leave handling.
                m_TextBox.vTextBoxOnLeave();
            }

            base.OnLostFocus(e);


        }
        #endregion
    }
}
