/*
 * Context menu mode values with explicit codes 0, 1 and 2.
 */
namespace DSkin.Controls
{
    public enum ChatBoxContextMenuMode
    {
        None = 0,
        ForInput = 1,
        ForOutput = 2
    }
}
