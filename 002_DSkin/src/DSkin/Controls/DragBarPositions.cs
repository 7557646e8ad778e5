/*
 * Eight drag bar positions, four corners then four edges, numbered 0–7.
 */
namespace DSkin.Controls
{   
    public enum DragBarPositions
    {
        LeftTop, LeftBottom, RightTop, RightBottom, Top, Bottom, Left, Right
    }   
}
