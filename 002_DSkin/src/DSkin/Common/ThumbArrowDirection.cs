namespace DSkin.Common
{
    /// <summary>
    /// Thumb滑块箭头指向标志
    /// </summary>
    public enum ThumbArrowDirection
    {
        /// <summary>
        /// 此滑块标识可不指向任何箭头,无箭头
        /// </summary>
        None = 0,

        /// <summary>
        /// 箭头指向左侧
        /// </summary>
        Left = 1,

        /// <summary>
        /// 箭头指向右侧
        /// </summary>
        Right = 2,

        /// <summary>
        /// 箭头指向上侧
        /// </summary>
        Up = 3,

        /// <summary>
        /// 箭头指向下面
        /// </summary>
        Down = 4,

        /// <summary>
        /// 双弯曲箭头指向左右
        /// </summary>
        LeftRight = 5,

        /// <summary>
        ///  双弯曲箭头指向上下
        /// </summary>
        UpDown = 6
    }
}
