using DSkin.DirectUI;
using System.Windows.Forms;

namespace DSkin.Controls
{ 
    /// <summary>
    /// 停靠内边距
    /// </summary>
    public class AnchorPadding
    {
        /// <summary>
        /// 底部
        /// </summary>
        public int? Bottom { get; set; }
         

        /// <summary>
        /// 左侧
        /// </summary>
        public int? Left { get; set; }

        /// <summary>
        /// 右侧
        /// </summary>
        public int? Right { get; set; }

        /// <summary>
        /// 顶部
        /// </summary>
        public int? Top { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }


        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }
    }
}
