/*
 * Corner-rounding flags: each corner owns one bit, so styles combine with bitwise OR and are
 * tested with AND.
 */
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Common
{
    /// <summary>
    /// Named combinations cover each side and All (15); other mixes, such as TopLeft | BottomRight
    /// = 9, are valid but unnamed.
    /// </summary>
    public enum RoundStyle
    {
        None = 0,
        // 0000            无圆角
        TopLeft = 1,
        // 0001                左上
        TopRight = 2,
        // 0010               右上
        BottomLeft = 4,
        // 0100          左下
        BottomRight = 8,
        // 1000         右下
        Left = TopLeft | RoundStyle.BottomLeft,
        // 左边
        Right = TopRight | RoundStyle.BottomRight,
        // 右边
        Top = TopLeft | RoundStyle.TopRight,
        // 上边
        Bottom = BottomLeft | RoundStyle.BottomRight,
        // 下边
        All = TopLeft | TopRight | BottomLeft | BottomRight // 全部
    }
}
