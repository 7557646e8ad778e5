/*
 * Wraps a Dui2DChart DirectUI chart in a WinForms control so it can be placed and set up in the
 * designer. Nearly every public property, and each IChart member, reads or writes the property of
 * the same name on that one chart, which is created in the constructor and never replaced.
 * Scrolling runs both ways: moving DuiVScroll writes its value into the chart's ScrollValue, and
 * each DataChanged from the chart resizes the scroll bar to the data and copies the chart's scroll
 * position back onto it.
 */
using System.ComponentModel;
using DSkin;
using DSkin.DirectUI;
using DSkin.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// 二维图表
    /// </summary>
    public class DSkin2DChart:DSkinBaseControl,IChart
    {
        /// <summary>
        /// 图表控件
        /// </summary>
        private Dui2DChart _Dui2DChart;

        /// <summary>
        /// Builds the chart and hooks its events at once, so any DataChanged the chart raises from
        /// then on reaches the scroll bar handler.
        /// </summary>
        public DSkin2DChart()
        {
            _Dui2DChart = new Dui2DChart();
            _Dui2DChart.DataChanged += _Dui2DChart_DataChangedEvent;
            _Dui2DChart.DataRemoved += _Dui2DChart_DataRemovedEvent;
            // Goes through this control's ScrollValue setter rather than the chart directly, so
            // both routes end at the chart's ScrollValue.
            DuiVScroll.ValueChanged += (sender, e) => ScrollValue = DuiVScroll.Value;
        }

        /// <summary>
        /// Recomputes the scroll bar whenever the chart reports a data change: the scrollable span
        /// is the total item count minus the number of X-axis labels visible at once.
        /// </summary>
        private void _Dui2DChart_DataChangedEvent(object sender, Common.CollectionEventArgs<ChartData> e)
        {
            // Example: TotalCount 100 with 10 XAxis labels gives MaxValue 90 and LargeChange 10,
            // so positions 0 to 90 each start a 10-item window and one page step moves a whole
            // window.
            DuiVScroll.MaxValue = _Dui2DChart.TotalCount - _Dui2DChart.XAxis.Length;
            DuiVScroll.MinValue = 0;
            DuiVScroll.LargeChange = _Dui2DChart.XAxis.Length;
            // Runs after the range is set, so the chart's scroll position is pushed to the scroll
            // bar against the new bounds.
            DuiVScroll.Value = (int)_Dui2DChart.ScrollValue;
        }

        private void _Dui2DChart_DataRemovedEvent(object sender, Common.CollectionEventArgs<ChartData> e)
        {
        }

        /// <summary>
        /// Supplies the wrapped chart as the DirectUI element behind this control.
        /// </summary>
        protected override DuiBaseControl DuiControl
        {
            get { return _Dui2DChart; }
        }

        /// <summary>
        /// 文本渲染模式
        /// </summary>
        [Category("DSkin")]
        [Description("文本渲染模式")]
        [DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault")]
        public System.Drawing.Text.TextRenderingHint TextRenderMode
        {
            // The DefaultValue attributes on these properties describe the chart's defaults; the
            // designer writes a value to code only when it differs, so an attribute must match the
            // value the chart really starts with.
            get { return _Dui2DChart.TextRenderMode; }
            set { _Dui2DChart.TextRenderMode = value; }
        }

        /// <summary>
        /// 数据集合
        /// </summary>
        public DSkin.Common.Collection<DSkin.DirectUI.ChartData> Data
        {
            // Getter only: callers change the chart's own collection object through this, they
            // cannot swap it for another one.
            get { return _Dui2DChart.Data; }
        }

        /// <summary>
        /// 水平缩放值 大于等于1
        /// </summary>
        [DefaultValue(1f)]
        [Description("水平缩放值 大于等于1")]
        public float HorizontalScaling
        {
            get
            {
                return _Dui2DChart.HorizontalScaling;
            }
            set
            {
                // The description asks for values of 1 or more; no check is made here, the value
                // goes to the chart as given.
                _Dui2DChart.HorizontalScaling = value;
            }
        }

        /// <summary>
        /// Runtime position only, kept out of the property grid and generated code; the setter
        /// itself does not touch DuiVScroll.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public float ScrollValue
        {
            get
            {
                return _Dui2DChart.ScrollValue;
            }
            set
            {
                _Dui2DChart.ScrollValue = value;
            }
        }

        /// <summary>
        /// 图表区域内部间距
        /// </summary>
        [DefaultValue(typeof(Padding), "50, 30, 10, 30")]
        [Description("图表区域内部间距")]
        public Padding Padding
        {
            get { return _Dui2DChart.Padding; }
            set { _Dui2DChart.Padding = value; }
        }

        /// <summary>
        /// X轴颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Description("X轴颜色")]
        public Color XAxisColor
        {
            get { return _Dui2DChart.XAxisColor; }
            set { _Dui2DChart.XAxisColor = value; }
        }

        /// <summary>
        /// Y轴颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Description("Y轴颜色")]
        public Color YAxisColor
        {
            get { return _Dui2DChart.YAxisColor; }
            set { _Dui2DChart.YAxisColor = value; }
        }

        /// <summary>
        /// 图表区域填充
        /// </summary>
        [DefaultValue(null)]
        [Description("图表区域填充")]
        public DSkinBrush FillBrush
        {
            get { return _Dui2DChart.FillBrush; }
            set { _Dui2DChart.FillBrush = value; }
        }

        /// <summary>
        /// 抗锯齿属性
        /// </summary>
        [DefaultValue(SmoothingMode.AntiAlias)]
        [Description("抗锯齿属性")]
        public SmoothingMode SmoothingMode
        {
            get { return _Dui2DChart.SmoothingMode; }
            set { _Dui2DChart.SmoothingMode = value; }
        }

        /// <summary>
        /// 是否可以滚动缩放
        /// </summary>
        [DefaultValue(true)]
        [Description("是否可以缩放滚动")]
        public bool CanScroll
        {
            get
            {
                return _Dui2DChart.CanScroll;
            }
            set
            {
                // Passed straight to the chart; this control adds no logic that depends on it.
                _Dui2DChart.CanScroll = value;
            }
        }
        /// <summary>
        /// X轴文字
        /// </summary>
        [DefaultValue(null)]
        [Description("X轴文字")]
        public string[] XAxis
        {
            get
            {
                return _Dui2DChart.XAxis;
            }
            set
            {
                // XAxis.Length is the window size used by the DataChanged handler, so a new label
                // array changes the scroll range only when the next DataChanged arrives.
                _Dui2DChart.XAxis = value;
            }
        }

        /// <summary>
        /// Y轴最大值
        /// </summary>
        [DefaultValue(null)]
        [Description("Y轴最大值")]
        public double? MaxValue
        {
            get
            {
                return _Dui2DChart.MaxValue;
            }
            set
            {
                // Nullable, with null as the default; the value is passed to the chart unchanged.
                _Dui2DChart.MaxValue = value;
            }
        }


        /// <summary>
        /// Y轴最小值
        /// </summary>
        [DefaultValue(null)]
        [Description("Y轴最小值")]
        public double? MinValue
        {
            get
            {
                return _Dui2DChart.MinValue;
            }
            set
            {
                _Dui2DChart.MinValue = value;
            }
        }

        /// <summary>
        /// Y轴刻度分割数量
        /// </summary>
        [DefaultValue(1)]
        [Description("Y轴刻度分割数量，大于等于1")]
        public int YAxisScaleCount
        {
            get
            {
                return _Dui2DChart.YAxisScaleCount;
            }
            set
            {
                // The description asks for values of 1 or more; as with HorizontalScaling, nothing
                // here enforces it.
                _Dui2DChart.YAxisScaleCount = value;
            }
        }
        /// <summary>
        /// 鼠标移入选中的线条
        /// </summary>
        [Description("鼠标移入选中的线条显示")]
        [DefaultValue(typeof(Color), "50, 0, 0, 0")]
        public Color HoverSelectLineColor
        {
            get
            {
                return _Dui2DChart.HoverSelectLineColor;
            }
            set
            {
                _Dui2DChart.HoverSelectLineColor = value;
            }
        }

        /// <summary>
        /// 鼠标移入选中的提示背景
        /// </summary>
        [DefaultValue(typeof(Color),"100, 0, 0, 0")]
        [Description("鼠标移入选中的提示背景色")]
        public Color HoverSelectTipBackColor
        {
            get
            {
                return _Dui2DChart.HoverSelectTipBackColor;
            }
            set
            {
                _Dui2DChart.HoverSelectTipBackColor = value;
            }
        }

        /// <summary>
        /// 鼠标移入选中的提示颜色
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Description("鼠标移入选中的提示文字颜色")]
        public Color HoverSelectTipColor
        {
            get
            {
                return _Dui2DChart.HoverSelectTipColor;
            }
            set
            {
                _Dui2DChart.HoverSelectTipColor = value;
            }
        }

        /// <summary>
        /// 网格展示模式
        /// </summary>
        [DefaultValue(GridLineShowModes.None)]
        [Description("鼠标移入选中的提示文字颜色")]
        public GridLineShowModes GridShowMode
        {
            get
            {
                return _Dui2DChart.GridShowMode;
            }
            set
            {
                // Forwarded as is; GridColor below is the colour the chart uses for these lines.
                _Dui2DChart.GridShowMode = value;
            }
        }

        /// <summary>
        /// 网格颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Silver")]
        [Description("网格颜色")]
        public Color GridColor
        {
            get
            {
                return _Dui2DChart.GridColor;
            }
            set
            {
                _Dui2DChart.GridColor = value;
            }
        }
        /// <summary>
        /// 滚动缩放线的颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        [Description("显示滚动缩放值的线条颜色")]
        public Color ScrollLineColor
        {
            get
            {
                return _Dui2DChart.ScrollLineColor;
            }
            set
            {
                // Forwarded as is, like the other colour properties.
                _Dui2DChart.ScrollLineColor = value;
            }
        }
        /// <summary>
        /// 是否鼠标移入图表的时候显示信息
        /// </summary>
        [DefaultValue(true)]
        [Description("鼠标移入图表的时候显示信息")]
        public bool MouseHoverShowTip
        {
            get
            {
                return _Dui2DChart.MouseHoverShowTip;
            }
            set
            {
                // Switches the hover tip on or off; the hover colours above are the ones the tip
                // uses.
                _Dui2DChart.MouseHoverShowTip = value;
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        Rectangle IChart.Bounds
        {
            // The IChart members are implemented explicitly, so callers reach them only through an
            // IChart reference, and each one returns the chart's value.
            get { return _Dui2DChart.Bounds; }
        }

        System.Collections.Generic.IList<ChartData> IChart.Datas
        {
            // Reads Datas through the chart's own IChart view instead of a public member on
            // Dui2DChart.
            get { return ((IChart)_Dui2DChart).Datas; }
        }

        System.Collections.Generic.List<ChartInfos> IChart.ChartInfos
        {
            get { return _Dui2DChart.ChartInfos; }
        }

        int IChart.ItemWidth
        {
            get { return _Dui2DChart.ItemWidth; }
        }

        int IChart.TipDecimals
        {
            get { return _Dui2DChart.TipDecimals; }
        }

        /// <summary>
        /// Hands the refresh to the chart; any scroll bar update comes only through the DataChanged
        /// handler above.
        /// </summary>
        public void UpdateData()
        {
            _Dui2DChart.UpdateData();
        }
    }
}
