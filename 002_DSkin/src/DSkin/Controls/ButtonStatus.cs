namespace DSkin.Controls
{
    /// <summary>
    /// Members carry implicit values from 0, so None is 4 and sorts last.
    /// </summary>
    public enum ButtonStatus
    {
        /// <summary>
        /// 鼠标左键按下状态
        /// </summary>
        LeftDown,

        /// <summary>
        /// 鼠标左键松开状态
        /// </summary>
        LeftUp,

        /// <summary>
        /// 鼠标右键按下状态
        /// </summary>
        RightDown,

        /// <summary>
        /// 鼠标右键松开状态
        /// </summary>
        RightUp,
        None
    }
}
