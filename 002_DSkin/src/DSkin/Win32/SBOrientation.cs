/*
 * Scroll bar selectors with implicit int values, from SB_HORZ at 0 to SB_BOTH at 3.
 */
namespace DSkin.Win32
{
	public enum SBOrientation
	{
		SB_HORZ,
		SB_VERT,
		SB_CTL,
		SB_BOTH
	}
}
