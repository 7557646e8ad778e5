/*
 * Shows an enlarged crop of a picture. A view rectangle in picture pixels is copied out, can be
 * marked with a crosshair at the cursor, and is scaled up by an integer factor using
 * nearest-neighbour sampling. Each paint rebuilds the zoomed bitmap from the current view
 * rectangle, then draws a frame, an info line and eight handle squares over it. Dragging with the
 * left button shifts the rectangle by the mouse offset divided by the factor, and the public
 * setters place it through RectangleExtend.CheckUnderRect; both routes then recompute the handles
 * and invalidate. The zoomed buffer belongs to the control and is replaced on each image paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

namespace ImageMagnifier
{
    //用于放大镜等用途的PictureBox
    internal class ImageMagnifierControl : Control
    {
        /// <summary>
        /// Fractional ratio that only multiplies the widths and heights passed to SetSelection,
        /// UpdateBounds and SetBorderRect; painting uses the integer zoomValueSize instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double zoomValue;    //缩放值
        private Image backImage;
        private Color kBColor;
        private Color sBColor;
        /// <summary>
        /// Copy of the view rectangle taken at a left-button press; drag positions are measured
        /// against it and downLocation, not against the rectangle as it moves.
        /// </summary>
        private Rectangle oldRect;

        /// <summary>
        /// Only stored and returned through SourceSize; the painting and mouse code never read it.
        /// </summary>
        private Size sourceSize;
        /// <summary>
        /// Integer magnification used for painting, handle placement, mouse-to-picture mapping and
        /// auto-sizing; exposed as ZoomFactor.
        /// </summary>
        private int zoomValueSize;
        private bool isShowTip;
        private bool isShowRect;
        private bool isShowBorder;
        private bool isMouseMove;
        private bool isMouseDown;
        private bool isMouseHide;
        private bool isShowToolTip;
        private bool isMouseSizeChanged;
        private bool isMoveOut;
        private bool onlyMoveRect;
        private bool isShowPointPicture;
        private Point oldLocation;
        private Point downLocation;
        /// <summary>
        /// Picture pixel under the cursor, set in OnMouseMove and used as the crosshair centre in
        /// DrawImage.
        /// </summary>
        private Point toolTipPoint;
        /// <summary>
        /// Eight 10x10 handle squares in picture coordinates, centred on the corners and edge
        /// midpoints of borderRect; surroundRect rebuilds them whenever the rectangle changes.
        /// </summary>
        private Rectangle[] rectParts;

        /// <summary>
        /// The view rectangle in picture pixel coordinates; its location is the picture point shown
        /// at the control's top-left corner.
        /// </summary>
        private Rectangle borderRect;
        /// <summary>
        /// Most recent zoomed bitmap, owned by the control; null until the first paint with an
        /// image, and cleared by RefreshMagnifier.
        /// </summary>
        private Bitmap buffBitmap;
        private Pen borderPen;
        private SolidBrush textBrush;
        private IContainer components;


        public ImageMagnifierControl()
            : base()
        {
            this.InitializeComponent();

            this.rectParts = new Rectangle[8];
            this.borderPen = new Pen(Color.Cyan);
            this.borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.textBrush = new SolidBrush(Color.Yellow);


            this.isShowTip = true;
            this.isShowRect = false;
            this.zoomValueSize = 20;
            this.sourceSize = new Size(15, 15);
            this.zoomValue = 1;
            this.isMouseMove = false;
            this.kBColor = Color.Yellow;
            this.sBColor = Color.Cyan;
            this.isShowBorder = true;

            //初始化绘制区域
            this.borderRect = new Rectangle(5, 5, Math.Max(this.Width - 10, 0), Math.Max(this.Height - 10, 0));
            // The handles must exist before the first paint. Here the rectangle comes from the
            // current size inset by 5 on each side, with each dimension clamped to zero.
            this.surroundRect();

            //设置一些标志
            this.isMouseDown = false;
            this.isMouseHide = false;
            this.isShowToolTip = false;
            this.isMouseSizeChanged = true;

            this.isMoveOut = false;
            this.onlyMoveRect = true;
            this.isShowPointPicture = true;
            this.FormatModle();

            // Every paint redraws the full zoomed bitmap, so double buffering avoids flicker;
            // ResizeRedraw makes the auto-size change in DrawImage repaint the whole surface.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disp)
        {
            if (disp && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disp);
            // The pen and brush made in the constructor, and the zoomed buffer, are released on
            // every Dispose call.
            this.textBrush.Dispose();
            this.borderPen.Dispose();
            if (this.buffBitmap != null) this.buffBitmap.Dispose();
        }

        /// <summary>
        /// 获取缩放值
        /// </summary>
        public double GetZoomRatio()
        {
            return this.zoomValue;
        }

        /// <summary>
        /// 设置缩放值
        /// </summary>
        public void SetZoomRatio(double value)
        {
            // Takes effect only at the next call to a size-taking setter; the current rectangle
            // and the display stay as they are.
            this.zoomValue = value;
        }

        /// <summary>
        /// 进入一些状态前的一些必要处理
        /// </summary>
        private void FormatModle()
        {
            // Clears the drag bookkeeping; called from the constructor and on left-button release.
            this.isMouseMove = false;
            this.downLocation.X = 0;
            this.downLocation.Y = 0;
        }

        /// <summary>
        /// 释放缓冲图像并重绘
        /// </summary>
        public void RefreshMagnifier()
        {
            // Dropping the buffer also blocks dragging in OnMouseMove until a paint rebuilds it;
            // Refresh repaints immediately, so with an image set and the control shown, the buffer
            // is recreated here.
            if (this.buffBitmap != null) { this.buffBitmap.Dispose(); this.buffBitmap = null; }
            this.downLocation.X = 0;
            this.downLocation.Y = 0;
            this.Refresh();
        }

        /// <summary>
        /// 要操作的图像
        /// </summary>
        [Description("获取或设置用于被操作的图像")]
        [Category("Custom")]
        public Image Image
        {
            get { return this.backImage;}
            // Setting the image does not repaint or move the view rectangle; call RefreshMagnifier
            // or Invalidate afterwards.
            set { this.backImage = value;}
        }

        /// <summary>
        /// 鼠标坐标点颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Yellow")]
        [Category("Custom"), Description("获取或设置操作框点的颜色")]
        public Color PointColor
        {
            get { return this.kBColor;}
            set { this.kBColor = value;}
        }

        /// <summary>
        /// 绘制框颜色
        /// </summary>
        [Category("Custom"), DefaultValue(typeof(Color), "Cyan")]
        [Description("获取或设置操作框线条的颜色")]
        public Color LineColor
        {
            get { return this.sBColor; }
            set { this.sBColor = value;}
        }

        /// <summary>
        /// 取得鼠标框圈中的区域
        /// </summary>
        [Browsable(false)]
        public Rectangle ViewRect
        {
            // Returns a copy, because Rectangle is a value type; changing it does not move the
            // view.
            get { return this.borderRect; }
        }


        /// <summary>
        /// 显示大小，可设置该类型显示区域大小
        /// </summary>
        [Category("Custom"), DefaultValue(typeof(Size), "15,15")]
        [Description("获取或设置放大图像的原图大小尺寸")]
        public Size SourceSize
        {
            get { return this.sourceSize; }
            set { this.sourceSize = value; }
        }

        /// <summary>
        /// 缩放比
        /// </summary>
        [Category("Custom"), DefaultValue(20)]
        [Description("获取或设置图像放大的倍数")]
        public int ZoomFactor
        {
            get { return this.zoomValueSize; }
            set { this.zoomValueSize = value;}
        }

        /// <summary>
        /// 是否显示鼠标坐标点
        /// </summary>
        [Description("获取或设置是否绘制操作框点")]
        [Category("Custom"), DefaultValue(true)]
        public bool ShowHandles
        {
            // Also gates the tinted square and crosshair that DrawImage draws at the cursor.
            get { return this.isShowBorder;}
            set { this.isShowBorder = value;}
        }

        /// <summary>
        /// 是否只能在限制的区域内拖动
        /// </summary>
        [Category("Custom"), DefaultValue(true)]
        [Description("获取或设置是否限制鼠标操作区域")]
        public bool StopBorder
        {
            get { return this.onlyMoveRect; }
            set { this.onlyMoveRect = value; }
        }

        /// <summary>
        /// 是否绘制框的说明信息
        /// </summary>
        [Category("Custom"), Description("获取或设置是否绘制信息展示")]
        [DefaultValue(true)]
        public bool ShowInfo
        {
            get { return this.isShowTip;}
            set { this.isShowTip = value;}
        }

        /// <summary>
        /// 是否根据图像大小自动调整控件的大小
        /// </summary>
        [Description("获取或设置是否根据图像大小自动调整控件尺寸")]
        [Category("Custom"), DefaultValue(true)]
        public bool AutoSizeToImage
        {
            // When true, DrawImage resizes the control to the view rectangle times ZoomFactor.
            get {return this.isMouseSizeChanged;}
            set {this.isMouseSizeChanged = value;}
        }

        /// <summary>
        /// 获取鼠标框类允许移动的区域
        /// </summary>
        [Browsable(false)]
        public bool CanZoom
        {
            // This and the next two properties return true whatever the control's state.
            get { return true; }
        }

        /// <summary>
        /// 允许改变鼠标坐标点的大小
        /// </summary>
        [Browsable(false)]
        public bool IsMagnifying
        {
            get { return true; }
        }

        /// <summary>
        /// 获取鼠标框是否准备改变
        /// </summary>
        [Browsable(false)]
        public bool IsReady
        {
            get { return true; }
        }

        /// <summary>
        /// 鼠标是否已经超出边框
        /// </summary>
        [Browsable(false)]
        public bool IsActive
        {
            // While true, DrawImage paints only the background and a message, and the zoomed
            // buffer is not rebuilt.
            get { return isMoveOut; }
            set { isMoveOut = value; }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only the left button starts a drag; the press point and the rectangle snapshot are
            // the reference for every move until release.
            if (e.Button == MouseButtons.Left)
            {
                this.downLocation = e.Location;
                this.oldRect = this.borderRect;
                this.isMouseDown = true;
                this.Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Dragging needs a buffer, so a press before the first image paint only moves the
            // crosshair.
            if (this.isMouseDown && this.buffBitmap != null)
            {
                this.ChangeSourceRect(e.Location);
            }
            else if (this.zoomValueSize > 0)
            {
                this.isMouseHide = false;
                this.isShowToolTip = true;
                // Maps the cursor to the picture pixel under it: with the view at (100,50), factor
                // 20 and mouse (45,130), the point is (100+2, 50+6) = (102,56), since integer
                // division truncates.
                this.toolTipPoint = new Point(this.borderRect.X + e.X / this.zoomValueSize, this.borderRect.Y + e.Y / this.zoomValueSize);
                this.Invalidate();
            }
        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving ends any drag and hides the crosshair, so the next paint draws without it.
            this.isMouseHide = true;
            this.isMouseDown = false;
            this.isShowToolTip = false;
            this.Cursor = Cursors.Default;
            Invalidate();
        }

        /// <summary>
        /// 鼠标弹起事件
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                this.isMouseDown = false;
                this.FormatModle();
                this.Cursor = Cursors.Default;
            }
            // Repaints for any button, so the final position after a drag is drawn.
            this.Invalidate();
        }

        /// <summary>
        /// 键盘按下事件
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 重绘事件
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Order matters: the zoomed image covers the surface first, then the frame, info line
            // and handles are drawn over it.
            this.DrawImage(e.Graphics);
            this.DrawHandles(e.Graphics);
        }

        /// <summary>
        /// 绘制鼠标坐标位置
        /// </summary>
        protected virtual void DrawHandles(Graphics paint)
        {
            // The white frame sits 2 px inside the edge and is drawn even when there is no image.
            Rectangle rect = new Rectangle(2, 2, Width - 4, Height - 4);
            Pen _pen = new Pen(Color.White, 1);
            paint.DrawRectangle(_pen, rect);
            _pen.Dispose();

            if (this.backImage == null) return;
            var underTip = string.Format("原图大小:{0}x{1},原图坐标位置：{2}", this.backImage.Width, this.backImage.Height, this.borderRect.Location.ToString());
            using (Font font = new Font("宋体", 8))
            using (SolidBrush brush = new SolidBrush(Color.Green))
                paint.DrawString(underTip, font, brush, new Point(5, Height - 20));

            if (this.isShowBorder && this.isShowPointPicture)
            {
                SolidBrush pointBrush = new SolidBrush(this.kBColor);
                for (int i = 0; i < this.rectParts.Length; i++)
                {
                    // The handles are kept in picture pixels; the surface shows the view rectangle
                    // from its origin, enlarged by the zoom, so each centre is moved there.
                    Rectangle part = rectParts[i];
                    // Example: with the view at (100,50) and width 15, handle 2 has X = 115-5 =
                    // 110, so its surface X is (110+5-100)*20-5 = 295. The square stays 10 px and
                    // is not scaled by the factor.
                    paint.FillRectangle(pointBrush, (part.X + 5 - this.borderRect.X) * this.zoomValueSize - 5, (part.Y + 5 - this.borderRect.Y) * this.zoomValueSize - 5, part.Width, part.Height);
                }
                pointBrush.Dispose();
            }
        }

        /// <summary>
        /// 绘制后的缩放图像
        /// </summary>
        /// <param name="paint"></param>
        protected virtual void DrawImage(Graphics paint)
        {
            if (this.backImage == null) return;
            paint.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Nearest-neighbour keeps the enlarged pixels hard-edged when the buffer is drawn to
            // the surface.
            paint.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            if (this.isMoveOut)
            {
                using (SolidBrush back = new SolidBrush(this.BackColor))
                    paint.FillRectangle(back, ClientRectangle);
                paint.DrawString("鼠标位置超出图像，请将鼠标移入图像区域。", this.Font, textBrush, new PointF(30, Height / 2 - 25));
                return;
            }
            // Bitmap rejects a zero width or height, so an empty view is widened to 50 picture
            // pixels before the crop.
            if (this.borderRect.Width == 0) this.borderRect.Width = 50;
            if (this.borderRect.Height == 0) this.borderRect.Height = 50;

            // b holds the view at 1:1. The crosshair is drawn here before zooming, so its sizes
            // are in picture pixels.
            Bitmap b = new Bitmap(borderRect.Width, borderRect.Height);

            Graphics bg = Graphics.FromImage(b);
            // Copies the borderRect region of the picture to b's origin; any part of the view that
            // lies outside the picture stays transparent.
            bg.DrawImage(this.backImage, 0, 0, this.borderRect, GraphicsUnit.Pixel);
            if (this.isShowBorder && this.isShowToolTip)
            {
                using (SolidBrush tint = new SolidBrush(Color.FromArgb(50, this.PointColor)))
                    bg.FillRectangle(tint, this.toolTipPoint.X - this.borderRect.X - 13, this.toolTipPoint.Y - this.borderRect.Y - 13, 26, 26);
                bg.DrawLine(borderPen, this.toolTipPoint.X - this.borderRect.X, this.toolTipPoint.Y - this.borderRect.Y - 15, this.toolTipPoint.X - this.borderRect.X, this.toolTipPoint.Y - this.borderRect.Y + 15);
                bg.DrawLine(borderPen, this.toolTipPoint.X - this.borderRect.X - 15, this.toolTipPoint.Y - this.borderRect.Y, this.toolTipPoint.X - this.borderRect.X + 15, this.toolTipPoint.Y - this.borderRect.Y);
            }
            bg.Dispose();
            // The previous buffer is released before the new one replaces it, so only one zoomed
            // bitmap is held at a time.
            if (this.buffBitmap != null) this.buffBitmap.Dispose();
            this.buffBitmap = this.ZoomBitmap(b, this.zoomValueSize);
            b.Dispose();

            // Drawn at its own size with no scaling; the control may clip it or leave a margin
            // unless AutoSizeToImage matches the sizes.
            paint.DrawImage(this.buffBitmap, 0, 0, this.buffBitmap.Width, this.buffBitmap.Height);
            if (this.isShowTip)
            {
                using (SolidBrush tipBack = new SolidBrush(Color.FromArgb(100, Color.White)))
                    paint.FillRectangle(tipBack, 3, 5, 130, 20);
                paint.DrawString("当前位置：" + this.borderRect.Location.ToString(), this.Font, textBrush, new PointF(7, 8));
            }

            // Example: a 15x10 view at factor 20 resizes the control to 300x200. Changing the size
            // inside paint triggers another paint, but that paint finds the sizes equal and does
            // not resize again.
            if (isMouseSizeChanged && this.borderRect.Width != 0 && this.borderRect.Height != 0)
            {
                if (this.Width != this.borderRect.Width * this.zoomValueSize || this.Height != this.borderRect.Height * this.zoomValueSize)
                {
                    this.Width = this.borderRect.Width * this.zoomValueSize;
                    this.Height = this.borderRect.Height * this.zoomValueSize;
                }
            }
        }

        /// <summary>
        /// 按倍数放大图像
        /// </summary>
        private Bitmap ZoomBitmap(Bitmap source, int zoom)
        {
            // A factor below 1 is treated as 1, so the result is never smaller than the source.
            if (zoom < 1) zoom = 1;
            Bitmap result = new Bitmap(source.Width * zoom, source.Height * zoom);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                // Half-pixel offset lines each source pixel up with a whole zoom×zoom block;
                // without it the first row and column come out half-sized.
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                g.DrawImage(source, 0, 0, result.Width, result.Height);
            }
            return result;
        }

        /// <summary>
        /// 根据鼠标拖动移动放大区域
        /// </summary>
        private void ChangeSourceRect(Point location)
        {
            if (this.backImage == null || this.zoomValueSize <= 0) return;
            this.isMouseMove = true;
            // Content follows the cursor: with oldRect.X 100, pressed at x 200, now at 260 and
            // factor 20, the offset is 60/20 = 3, so x becomes 97. Moves under one factor step
            // round to no change.
            int x = this.oldRect.X - (location.X - this.downLocation.X) / this.zoomValueSize;
            int y = this.oldRect.Y - (location.Y - this.downLocation.Y) / this.zoomValueSize;
            if (this.onlyMoveRect)
            {
                // Keeps the view inside the picture: a 100-wide picture with a 15-wide view allows
                // x from 0 to 85. When the picture is narrower than the view, the upper bound goes
                // negative and Max pins x to 0.
                x = Math.Max(0, Math.Min(x, this.backImage.Width - this.borderRect.Width));
                y = Math.Max(0, Math.Min(y, this.backImage.Height - this.borderRect.Height));
            }
            this.borderRect.Location = new Point(x, y);
            this.surroundRect();
            this.Invalidate();
        }

        /// <summary>
        /// 绘制坐标点
        /// </summary>
        private void surroundRect()
        {
            // Index order: 0 top-left, 1 bottom-left, 2 top-right, 3 bottom-right, 4 right middle,
            // 5 left middle, 6 top middle, 7 bottom middle. Midpoints use integer halves, so odd
            // sizes round down.
            this.rectParts[0] = new Rectangle(this.borderRect.X - 5, this.borderRect.Y - 5, 10, 10);
            this.rectParts[1] = new Rectangle(this.borderRect.X - 5, this.borderRect.Bottom - 5, 10, 10);
            this.rectParts[2] = new Rectangle(this.borderRect.Right - 5, this.borderRect.Y - 5, 10, 10);
            this.rectParts[3] = new Rectangle(this.borderRect.Right - 5, this.borderRect.Bottom - 5, 10, 10);
            this.rectParts[4] = new Rectangle(this.borderRect.Right - 5, (this.borderRect.Bottom + this.borderRect.Y) / 2 - 5, 10, 10);
            this.rectParts[5] = new Rectangle(this.borderRect.X - 5, (this.borderRect.Bottom + this.borderRect.Y) / 2 - 5, 10, 10);
            this.rectParts[6] = new Rectangle((this.borderRect.Right + this.borderRect.X) / 2 - 5, this.borderRect.Y - 5, 10, 10);
            this.rectParts[7] = new Rectangle((this.borderRect.Right + this.borderRect.X) / 2 - 5, this.borderRect.Bottom - 5, 10, 10);
        }

        /// <summary>
        /// 重置缩放值
        /// </summary>
        public void ResetZoom()
        {
            // Only restores the ratio; the view rectangle keeps its current size until a
            // size-taking setter runs.
            this.zoomValue = 1;
            this.Invalidate();
        }

        /// <summary>
        /// 设置框的矩型位置
        /// </summary>
        /// <param name="rect"></param>
        public void SetSelection(Rectangle rect)
        {
            if (!rect.IsEmpty && this.backImage != null)
            {

                // Width and height are scaled by zoomValue and truncated, so at 0.5 a 30x20
                // selection is requested as 15x10. The result of CheckUnderRect, given the picture
                // size, becomes the view rectangle.
                this.borderRect = RectangleExtend.CheckUnderRect(this.backImage.Width, this.backImage.Height, (int)(rect.Width*zoomValue), (int)(rect.Height*zoomValue), rect.X, rect.Y);
                this.surroundRect();

                this.Invalidate();
            }
        }

        /// <summary>
        /// 设置框的位置
        /// </summary>
        public void UpdateBounds(Point p, Size size)
        {
            // Rejects negative points and a missing image; size is scaled by zoomValue as in
            // SetSelection.
            if (p.X >= 0 && p.Y >= 0 && this.backImage != null)
            {
                this.borderRect = RectangleExtend.CheckUnderRect(this.backImage.Width, this.backImage.Height, (int)(size.Width*zoomValue), (int)(size.Height*zoomValue), p.X, p.Y);

                this.surroundRect();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 设置鼠标操作的图像框的同时检错并修改边框的长宽
        /// </summary>
        public void SetBorderRect(int x, int y, int width, int height)
        {
            // Requires a non-negative origin and a positive size before scaling by zoomValue;
            // otherwise the call is ignored.
            if (x >= 0 && y >= 0 && width > 0 && height > 0 && this.backImage != null)
            {
                this.borderRect = RectangleExtend.CheckUnderRect(this.backImage.Width, this.backImage.Height, (int)(width*zoomValue), (int)(height*zoomValue), x, y);
                this.surroundRect();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按指定给定的位置 XY
        /// </summary>
        public void SetCenter(Point p)
        {
            if (p.X >= 0 && p.Y >= 0 && this.backImage != null)
            {
                // Keeps the current size and passes the point to CheckUnderRect in the same
                // position that SetOffset does.
                this.borderRect = RectangleExtend.CheckUnderRect(this.backImage.Width, this.backImage.Height, this.borderRect.Width, this.borderRect.Height, p.X, p.Y);
                this.surroundRect();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按坐标位置设置为框的xy坐标位置
        /// </summary>
        public void SetOffset(int x, int y)
        {
            if (x >= 0 && y >= 0 && this.backImage != null)
            {
                this.borderRect = RectangleExtend.CheckUnderRect(this.backImage.Width, this.backImage.Height, this.borderRect.Width, this.borderRect.Height, x, y);
                this.surroundRect();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 取得放大后的图像
        /// </summary>
        public Bitmap GetMagnifiedImage()
        {
            if (this.buffBitmap != null)
            {
                // Returns a separate bitmap that the caller must dispose; the control disposes its
                // own buffer at the next image paint.
                return this.buffBitmap.Clone(new Rectangle(0, 0, this.buffBitmap.Width, this.buffBitmap.Height),this.buffBitmap.PixelFormat);
            }
            return null;
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
