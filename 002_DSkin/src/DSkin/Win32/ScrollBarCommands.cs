/*
 * Scroll bar commands where each horizontal name shares its vertical twin's value; for example,
 * SB_LINEUP and SB_LINELEFT are both 0.
 */
namespace DSkin.Win32
{
	public enum ScrollBarCommands
	{
		SB_LINEUP,
		SB_LINELEFT = 0,
		SB_LINEDOWN,
		SB_LINERIGHT = 1,
		SB_PAGEUP,
		SB_PAGELEFT = 2,
		SB_PAGEDOWN,
		SB_PAGERIGHT = 3,
		/// <summary>
		/// Continues after SB_PAGERIGHT at 3, so this is 4, SB_THUMBTRACK is 5, and SB_ENDSCROLL
		/// ends at 8.
		/// </summary>
		SB_THUMBPOSITION,
		SB_THUMBTRACK,
		SB_TOP,
		SB_LEFT = 6,
		SB_BOTTOM,
		SB_RIGHT = 7,
		SB_ENDSCROLL
	}
}
