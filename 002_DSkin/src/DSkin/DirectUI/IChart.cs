using System.Collections.Generic;
using System.Drawing;

namespace DSkin.DirectUI
{
    /// <summary>
    /// What a chart gives its series: its plot bounds, its series, the hit areas of the points drawn,
    /// half the width of a point's slot, and the decimals of its tips.
    /// </summary>
    public interface IChart
    {
        Rectangle Bounds { get; }

        IList<ChartData> Datas { get; }

        List<ChartInfos> ChartInfos { get; }

        int ItemWidth { get; }

        int TipDecimals { get; }
    }

    /// <summary>
    /// A value drawn by a series and the area where the pointer shows its tip.
    /// </summary>
    public class ChartInfos
    {
        public double Data { get; set; }

        public Rectangle? Rect { get; set; }
    }

    public enum LineTypes
    {
        None,
        Line,
        Shape,
        Curve
    }
}
