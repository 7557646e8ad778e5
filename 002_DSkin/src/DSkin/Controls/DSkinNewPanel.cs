/*
 * Hosts a tree of DirectUI elements inside a WinForms Panel and paints it through one inner
 * element, created on first access to DuiControl. Painting runs from OnPaint into PaintControl,
 * which draws the inner element into the paint's Graphics and then raises LayeredPaintEvent. The
 * background step is left empty, so nothing else is drawn underneath. Invalidating repaints the
 * panel, its children and any DSkinPanel parent, and raises LayeredInvalidated. Children anchored
 * to the right or bottom have their margins recorded when added, and SetAnchors moves or stretches
 * them when this panel or its outermost Panel ancestor resizes. IME candidate notifications are
 * handled in WndProc for the inner element's current input control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using DSkin.DirectUI;
using DSkin.Forms;
using System.Security.Permissions;
using System.Threading;


namespace DSkin.Controls
{
    [ComVisible(true)]
    [ToolboxBitmap(typeof(Panel))]
    public class DSkinNewPanel : Panel, ILayered, ILayeredContainer, IDuiDesigner, IDuiContainer
    {
        /// <summary>
        /// Stays null until DuiControl is first read. That first read also hooks the paint,
        /// background-image and container-size handlers, once.
        /// </summary>
        DuiBaseControl innerDuiControl;
        /// <summary>
        /// Backs the BackgroundImage override in place of the base Panel's storage.
        /// </summary>
        Image backgroundImage;
        Size containerSize;
        /// <summary>
        /// Set by this class's ResumeLayout(bool). Until then, OnControlAdded lays out again on
        /// each added child, and OnSizeChanged does nothing at design time. That method hides
        /// rather than overrides Control.ResumeLayout, so a call made through a Control or Panel
        /// reference runs only the base method and leaves this false.
        /// </summary>
        bool hasResumeLayout;
        /// <summary>
        /// Set in OnCreateControl. It is null when the parent is not a DSkinPanel, and then
        /// Invalidate and containerControlChanged skip it.
        /// </summary>
        DSkinPanel parentPanel;
        /// <summary>
        /// The outermost Panel whose resizes OnCreateControl listens to, until this panel is disposed.
        /// </summary>
        System.Windows.Forms.Panel sizeChangedPanel;
        /// <summary>
        /// Keys are the children anchored to the right or bottom; values are their margins and size
        /// as they were when added. SetAnchors reads these entries.
        /// </summary>
        Dictionary<Control, AnchorPadding> anchorReserveMap = new Dictionary<Control, AnchorPadding>();
        DSkinScrollBar vScrollBar;
        DSkinScrollBar hScrollBar;
        /// <summary>
        /// 默认构造
        /// </summary>
        public DSkinNewPanel()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 是否绘制禁用效果，如果为true，控件将会设置位图缓存BitmapCache为true
        /// </summary>
        [DefaultValue(false)]
        [Description("是否绘制禁用效果，如果为true，控件将会设置位图缓存BitmapCache为true")]
        public bool DrawDisabled
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 图像效果实体
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IImageEffect ImageEffect
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 第一个DirectControl控件
        /// </summary>
        [Browsable(false)]
        public DuiBaseControl InnerDuiControl
        {
            get
            {
                return innerDuiControl;
            }
        }
        /// <summary>
        /// 获取Ui控件
        /// </summary>
        protected virtual DuiBaseControl DuiControl
        {
            get
            {
                // Created on the first read. Every property that delegates to DuiControl, such as
                // DUIControls, Borders or RollSize, triggers the creation.
                if (innerDuiControl == null)
                {
                    innerDuiControl = new DuiControl(this);
                    innerDuiControl.Paint += new EventHandler<PaintEventArgs>(innerDuiControl_Paint);
                    innerDuiControl.BackgroundImageChanged += new EventHandler(innerDuiControl_BackgroundImageChanged);
                    // OnSizeChanged also invokes this delegate directly, so each resize of the
                    // panel reaches innerDuiControl_ContainerSizeChanged.
                    innerDuiControl.containerSizeChangedHandler += new EventHandler(innerDuiControl_ContainerSizeChanged);
                }
                return innerDuiControl;
            }
        }
        /// <summary>
        /// Dui控件集合
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("DSkin")]
        [Description("DirectUI控件集合")]
        public DuiControlCollection DUIControls
        {
            get
            {
                return DuiControl.DuiControls;
            }
        }
        /// <summary>
        /// 边框
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("DSkin")]
        [TypeConverter(typeof(BordersPropertyOrderConverter))]
        [Description("控件边框")]
        public Borders Borders
        {
            get
            {
                return DuiControl.Borders;
            }
        }
        /// <summary>
        /// 图片九宫格分割宽度
        /// </summary>
        [Category("DSkin")]
        [Description("九宫格图片切割宽度")]
        [DefaultValue(typeof(Padding), "5,5,5,5")]
        public Padding SudokuPartitionWidth
        {
            get
            {
                return DuiControl.SudokuPartitionWidth;
            }
            set
            {
                DuiControl.SudokuPartitionWidth = value;
            }
        }
        /// <summary>
        /// 九宫格方式绘制背景图片
        /// </summary>
        [DefaultValue(false)]
        [Description("九宫格方式绘制背景图片")]
        [Category("DSkin")]
        public bool SudokuDrawBackImage
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// 背景渲染
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("DSkin")]
        [Description("背景渲染")]
        public DuiBackgroundRender DuiBackgroundRender
        {
            get
            {
                return DuiControl.BackgroundRender;
            }
        }

        /// <summary>
        /// 鼠标滚轮滚动时偏移的像素值，默认20
        /// </summary>
        [Description("鼠标滚轮滚动像素偏移")]
        [Category("DSkin")]
        [DefaultValue(20)]
        public int RollSize
        {
            get
            {
                // Reads and writes the inner element's MouseWheelOffset. The DefaultValue of 20
                // only tells the designer what counts as default.
                return DuiControl.MouseWheelOffset;
            }
            set
            {
                DuiControl.MouseWheelOffset = value;
            }
        }
        /// <summary>
        /// 光标
        /// </summary>
        public new Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        /// <summary>
        /// 背景图片
        /// </summary>
        public override Image BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                // The image is kept only in the field. OnPaintBackground does not draw it;
                // innerDuiControl_Paint reads it for nine-slice drawing.
                backgroundImage = value;
                OnBackgroundImageChanged(EventArgs.Empty);

            }
        }
        /// <summary>
        /// 背景图片的位置
        /// </summary>
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        /// <summary>
        /// 位图缓存
        /// </summary>
        [DefaultValue(false)]
        [Category("DSkin")]
        [Description("位图缓存，位图缓存不适合大尺寸的控件")]
        public bool BitmapCache
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// 这个属性不影响渲染
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true), Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #region 渲染
        /// <summary>
        /// 绘制控件到Bitmap或者Surface
        /// </summary>
        /// <param name="g"></param>
        /// <param name="invalidateRect">限制绘制的区域，如果是区域是空的表示绘制整个区域</param>
        public void PaintControl(Graphics g, Rectangle invalidateRect)
        {
            //如果目标尺寸没有设置的话稍后再画
            if (Size.IsEmpty || g.ClipBounds.Width == 0 || g.ClipBounds.Height == 0)
                return;
            // Reading DuiControl here builds the inner element if no property has done so yet.
            DuiBaseControl control = DuiControl;

            // Any exception from drawing or from a LayeredPaintEvent handler is discarded, leaving
            // that paint pass incomplete.
            try
            {
                backgroundImage = this.BackgroundImage;
                // The whole clip of the Graphics is drawn, while handlers of LayeredPaintEvent
                // receive invalidateRect.
                control.DrawToBitmap(g, g.ClipBounds);
                OnLayeredPaint(new PaintEventArgs(g, invalidateRect));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 绘制到目标上下文
        /// </summary>
        public void Invalidate()
        {

            // Touched so the inner element exists before the repaint.
            DuiBaseControl control = DuiControl;
            // Calls this class's Invalidate(Rectangle), so LayeredInvalidated is raised for the
            // full client area.
            Invalidate(new Rectangle(Point.Empty, Size));
            if (parentPanel != null)
                parentPanel.Invalidate();//强制需要父容器重绘，否者无法擦除
            // Each child is invalidated separately, because Control.Invalidate(Rectangle)
            // invalidates without children.
            for (int i = 0; i < Controls.Count; ++i)
            {
                Controls[i].Invalidate();
            }


        }

        /// <summary>
        /// 绘制到目标上下文
        /// </summary>
        /// <param name="rect"></param>
        public void Invalidate(Rectangle rect)
        {
            // Invalidate(Rectangle) and Invalidate() are new methods that hide the Control ones.
            // Callers holding a Control reference get only the base invalidation, without
            // LayeredInvalidated.
            base.Invalidate(rect);
            OnLayeredInvalidated(new InvalidateEventArgs(rect));
        }


        public void DisposeCanvas()
        {

        }
        #endregion
        #region Panel重写事件
        protected override void OnPaint(PaintEventArgs e)
        {
            // At design time this override paints nothing.
            if (!this.DesignMode)
            {
                // The inner element draws into the Graphics of this paint, which validates the
                // area painted.
                PaintControl(e.Graphics, e.ClipRectangle);
            }
        }
        /// <summary>
        /// Left empty so the base Panel fills neither BackColor nor a background image; every pixel
        /// comes from OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A child anchored to the right or bottom keeps its margins to the panel's edges.
            Control c = e.Control;
            if ((c.Anchor & (AnchorStyles.Right | AnchorStyles.Bottom)) != 0)
                anchorReserveMap[c] = new AnchorPadding { Left = c.Left, Top = c.Top, Right = Width - c.Right, Bottom = Height - c.Bottom, Width = c.Width, Height = c.Height };
            // Before this class's ResumeLayout(bool) has run, every added child triggers a layout
            // through containerControlChanged; afterwards adding a child does not.
            if (!this.hasResumeLayout)
            {
                containerControlChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            //删除映射中子控件的信息
            foreach (System.Collections.Generic.KeyValuePair<Control, AnchorPadding> pair in anchorReserveMap)
            {
                if (pair.Key == e.Control)
                {
                    // Removing inside the foreach works only because the loop breaks at once; a
                    // further MoveNext would throw InvalidOperationException.
                    anchorReserveMap.Remove(e.Control);
                    break;
                }
            }
            // This count equals anchorReserveMap.Count after the removal.
            int count = 0;
            foreach (System.Collections.Generic.KeyValuePair<Control, AnchorPadding> pair in anchorReserveMap)
            {
                ++count;
            }


            // A removal is followed by a layout only while anchored children remain.
            if (count > 0)
            {
                containerControlChanged(this, e);
            }
        }
        
        //被添加子控件或者子控件改变尺寸后，改变Panel的尺寸，并引发容器改变，此时布局将失效
        private void containerControlChanged(object sender, EventArgs e)
        {
            // Does nothing until the window handle exists. It runs when a child is added or
            // removed and when the outermost Panel ancestor resizes.
            if (this.IsHandleCreated)
            {
                // With no anchored children, a DSkinPanel parent lays this panel out, but only
                // after this class's ResumeLayout(bool) has run. With anchored children, the panel
                // places them itself.
                if (!(this.anchorReserveMap.Count > 0))
                {
                        if (this.parentPanel != null)
                        {
                             if (hasResumeLayout)
                             {
                        	     parentPanel.anchorSetControl.Add(this);
                        	     parentPanel.PerformLayout();
                             }
                             
                        }
                }
                else
                    SetAnchors();
            }
            
        }

        private void dc_Invalidated1(object sender, InvalidateEventArgs e)
        {
        }
        //绘制到Panel上
        private void innerDuiControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                System.Windows.Forms.Padding partitionWidth = SudokuPartitionWidth;
                // SudokuDrawBackImage always returns true. Nine-slice drawing is therefore chosen
                // when an image is set, any partition side is above zero and the image is wider or
                // taller than the panel. Example: the default 5,5,5,5 with a 200 by 100 image on a
                // 150 by 150 panel takes this branch, since 200 > 150.
                if (SudokuDrawBackImage && backgroundImage != null && (partitionWidth.Left > 0 || partitionWidth.Top > 0 || partitionWidth.Right > 0 || partitionWidth.Bottom > 0) && (backgroundImage.Width > Width || backgroundImage.Height > Height))
                    DuiControl.DrawToBackImageWithSudokuBack(backgroundImage, Width, Height, e.Graphics, e.ClipRectangle, partitionWidth);
                else
                {
                    DuiControl.DrawToBitmap(e.Graphics, e.ClipRectangle);


                }
            }
            catch
            {
            }
        }
        //绘制背景图
        private void innerDuiControl_BackgroundImageChanged(object sender, EventArgs e)
        {
            Image image = ((DuiBaseControl)sender).BackgroundImage;
            // The comparison skips the assignment, and the changed event it raises, when the panel
            // already holds that image.
            if (BackgroundImage != image)
                BackgroundImage = image;
        }

        private void Panel_Invalidated(object sender, InvalidateEventArgs e)
        {
        }
        protected override void OnScroll(ScrollEventArgs se)
        {
            // A scroll or wheel event repaints the whole panel and its children before the base
            // Panel handles the input.
            Invalidate();
            base.OnScroll(se);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Invalidate();
            base.OnMouseWheel(e);
        }
        #endregion
        #region 实现ILayered接口
        /// <summary>
        /// 层控件需要重绘时发生
        /// </summary>
        [Description("层控件需要重绘时发生")]
        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        /// <summary>
        /// 当自渲染容器容器需要重绘时被调用
        /// </summary>
        /// <param name="e">渲染时间参数</param>
        protected virtual void OnLayeredPaint(PaintEventArgs e)
        {
            if (LayeredPaintEvent != null)
            {
                LayeredPaintEvent(this, e);
            }
        }

        /// <summary>
        /// 应拥有的ImageAttributes对象
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImageAttributes ImageAttribute
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// 是否是分层窗体
        /// </summary>
        [Browsable(false)]
        public bool IsLayeredMode
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 绘图层
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Bitmap Canvas
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        /// <summary>
        /// 无效化事件
        /// </summary>
        public event EventHandler<InvalidateEventArgs> LayeredInvalidated;

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnLayeredInvalidated(InvalidateEventArgs e)
        {
            if (LayeredInvalidated != null)
                LayeredInvalidated(this, e);
        }
        #region 如果处于分层窗体模式，控件的添加和删除都会需要进行重绘
        private void DSkinLayeredPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
          
        }

        private void DSkinLayeredPanel_ControlAdded(object sender, ControlEventArgs e)
        {
        }
        #endregion
        #endregion
        #region 输入法
        /// <summary>
        /// 获取输入法管理器
        /// </summary>
        [Browsable(false)]
        public Ime ImeContext
        {
            get
            {
                return DuiControl.ImeContext;
            }
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Reading ImeContext here also builds the inner element. The IME context is enabled
            // once the handle exists.
            if (DuiControl.ImeContext != null)
                DuiControl.ImeContext.EnableImeContext();
        }
        protected override void WndProc(ref Message m)
        {
            const int IMN_CHANGECANDIDATE = 0x0003;
            const int WM_IME_NOTIFY = 0x0282;
            // Only WM_IME_NOTIFY with IMN_CHANGECANDIDATE in WParam is examined. Every message,
            // including that one, is then passed on to base.WndProc.
            switch (m.Msg)
            {
                case WM_IME_NOTIFY:
                    try
                    {
                        if (m.WParam.ToInt32() == IMN_CHANGECANDIDATE)
                        {
                            // The 18 is replaced by the measured height of the input control's
                            // first character. With no input control, the break leaves the switch
                            // and only the base handling runs.
                            int char_Size = 18;
                            if (DuiControl.ImeContext != null && DuiControl.ImeContext.CurrentInputControl != null)
                                char_Size = System.Windows.Forms.TextRenderer.MeasureText(DuiControl.ImeContext.CurrentInputControl._FirstCharSize(), DuiControl.ImeContext.CurrentInputControl.Font).Height;
                            else break;
                            // Re-enables the IME context with the character height. It skips this
                            // only when the cursor stands at the screen point (control X, control
                            // Y plus that height) in X and exactly one cursor height below it in
                            // Y.
                            if (DuiControl.ImeContext == null || DuiControl.ImeContext.CurrentInputControl == null ||
                                DuiControl.ImeContext.CurrentInputControl.PointToScreen(new Point(DuiControl.ImeContext.CurrentInputControl.X, DuiControl.ImeContext.CurrentInputControl.Y + char_Size)).X != Cursor.Position.X
                                || DuiControl.ImeContext.CurrentInputControl.PointToScreen(new Point(DuiControl.ImeContext.CurrentInputControl.X, DuiControl.ImeContext.CurrentInputControl.Y + char_Size)).Y != Cursor.Position.Y - Cursor.Current.Size.Height)
                            {
                                DuiControl.ImeContext.EnableImeContext(System.Windows.Forms.TextRenderer.MeasureText(DuiControl.ImeContext.CurrentInputControl._FirstCharSize(), DuiControl.ImeContext.CurrentInputControl.Font).Height);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in this handling, from measuring or from mapping to the
                        // screen, falls back to OpenIME, which starts a separate thread.
                        _inputTextBtn_Click(null, null);
                    }
                    break;

            }
            base.WndProc(ref m);
            return;

        }
        #region base
        private void _inputTextBtn_Click(object sender, EventArgs e)
        {
            this.OpenIME();
        }
        /// <summary>
        /// 打开输入法
        /// </summary>
        private void OpenIME()
        {
            Thread th = new Thread(DelayOpenIME);
            th.Start();
        }
        /// <summary>
        /// 延时打开输入法
        /// </summary>
        private void DelayOpenIME()
        {
        }
        #endregion
        #endregion
        #region 滚动条处理
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DSkinScrollBar DSkinVScrollBar
        {
        	get {
        		return vScrollBar;
        	}
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DSkinScrollBar DSkinHScrollBar
        {
        	get {
        		return hScrollBar;
        	}
        }
        /// <summary>
        /// 获取此控件内部嵌套控件
        /// </summary>
        public new System.Windows.Forms.Control.ControlCollection Controls
        {
            get
            {
                return base.Controls;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool AutoScroll
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        #endregion
        #region 布局
        /// <summary>
        /// 改变了面板大小时重新测量
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // At design time before ResumeLayout(bool), a resize returns here without reaching
            // base.OnSizeChanged, so SizeChanged is not raised.
            if (DesignMode && !hasResumeLayout) return;
            if (DuiControl.containerSizeChangedHandler != null)
            {
                // Invokes the inner element's container-size delegate directly;
                // innerDuiControl_ContainerSizeChanged is among its handlers.
                DuiControl.containerSizeChangedHandler(this, e);
            }
            DuiControl.Invalidate();
            // Anchored children are placed by the panel's own anchoring.
            if (anchorReserveMap.Count > 0)
                SetAnchors();
            		else 
            			PerformLayout();
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// 调整锚点，搜索父容器的尺寸改变事件，便于布局
        /// </summary>
        protected override void OnCreateControl()
        {
        	// Lets disposal undo the ancestor subscription made below.
        	this.Disposed += new EventHandler(DSkinNewPanel_Disposed);
            parentPanel = Parent as DSkinPanel;
            System.Windows.Forms.Panel pth;
            // Walks up through consecutive Panel ancestors to the outermost one and listens to its
            // resizes. With a non-Panel parent nothing is subscribed, and sizeChangedPanel stays
            // null. Example: a panel inside Panel A, which sits inside Panel B on a Form,
            // subscribes to B.
            if (Parent is System.Windows.Forms.Panel)
            {
                pth = (System.Windows.Forms.Panel)Parent;
                while (pth.Parent is System.Windows.Forms.Panel)
                {
                    pth = (System.Windows.Forms.Panel)pth.Parent;
                }
                pth.SizeChanged += new EventHandler(containerControlChanged);
                sizeChangedPanel = pth;
            }
            
        	
            base.OnCreateControl(); 
        }

        /// <summary>
        /// Hides Control.ResumeLayout(bool). Besides the base call, it sets hasResumeLayout and
        /// asks a Panel parent for a layout pass.
        /// </summary>
        public void ResumeLayout(bool layout)
        {
            base.ResumeLayout(layout);
            hasResumeLayout = true;
            if (Parent is Panel)
                (Parent as Panel).PerformLayout();
        }


        public void SuspendLayout()
        {
            base.SuspendLayout();
        }
        /// <summary>
        /// 清理画布和输入法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            DisposeCanvas();
            base.Dispose(disposing);
        }
        #region 设置界面元素控件锚点
        private void SetAnchors()
        {
            // Works on a snapshot of the keys, so the dictionary may change during the loop
            // without breaking the enumeration.
            System.Collections.Generic.List<Control> anchorSetControl = new System.Collections.Generic.List<Control>(this.anchorReserveMap.Keys);
            System.Collections.Generic.Dictionary<Control, AnchorPadding> anchorReserveMap = this.anchorReserveMap;

            foreach (Control c in anchorSetControl)
            {
                AnchorPadding apd;
                if (anchorReserveMap.TryGetValue(c, out apd))
                {
                    // The space kept beside the child: from its left edge to the panel's right edge
                    // when it keeps its width, or its two margins when it stretches. Example: width
                    // 300 with a right margin of 30 and a child 50 wide puts the child at x = 220.
                    int margin_width = (int)this.Width - ((c.Anchor & AnchorStyles.Left) != 0 ? apd.Left.Value + apd.Right.Value : apd.Right.Value + apd.Width);
                    // Vertical counterpart of margin_width. Example: height 200, a bottom margin
                    // of 20 and a child 40 high with no top anchor give y = 140. With a top
                    // anchor, the value is the stretched height: Height minus both margins.
                    int margin_height = (int)this.Height - ((c.Anchor & AnchorStyles.Top) != 0 ? apd.Top.Value + apd.Bottom.Value : apd.Bottom.Value + apd.Height);
                    // The Anchor value must equal one of these five combinations exactly. Any
                    // other combination, such as Top | Right, leaves the child untouched.
                    switch (c.Anchor)
                    {
                        case AnchorStyles.Bottom:
                            c.Location = new Point(c.Location.X, margin_height);
                            break;
                        case AnchorStyles.Right:
                            c.Location = new Point(margin_width, c.Location.Y);
                            break;
                        case AnchorStyles.Right | AnchorStyles.Bottom:
                            c.Location = new Point(margin_width, margin_height);
                            break;
                        // Stretches the child to the panel width minus the recorded left and right
                        // margins, keeping its vertical position.
                        case AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right:
                            c.Size = new Size(margin_width, c.Size.Height);
                            break;
                        // Without a left anchor, x keeps the right margin, while the height
                        // stretches between the recorded top and bottom margins.
                        case AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Right:
                            c.Location = new Point(margin_width, c.Location.Y);
                            c.Size = new Size(c.Size.Width, margin_height);
                            break;
                        default:
                            break;
                    }

                }
                
            }
        }
        #endregion
        #endregion
        #region 事件

        /// <summary>
        /// Reached through containerSizeChangedHandler on each resize. It lowers the stored
        /// container size by the thickness of any DSkin scroll bar present.
        /// </summary>
        private void innerDuiControl_ContainerSizeChanged(object sender, EventArgs e)
        {
            Size s = containerSize;
            if (this.DSkinVScrollBar !=null) s.Width -= this.DSkinVScrollBar.Width;
            if (this.DSkinHScrollBar !=null) s.Height -= this.DSkinHScrollBar.Height;
            containerSize = s;
        }

        private void DSkinNewPanel_Disposed(object sender, EventArgs e)
        {
            if (sizeChangedPanel != null)
            {
                // Unsubscribes from the outermost Panel that OnCreateControl subscribed to, even
                // when this panel has left it since.
                sizeChangedPanel.SizeChanged -= new EventHandler(containerControlChanged);
            }
               
        }
        #endregion
    }
}
