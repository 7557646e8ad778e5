/*
 * Sixteen logic operations numbered upward from 5376, so Invert is 5386 and Set is 5391.
 */
namespace DSkin.OpenGL
{
	public enum LogicOp : uint
	{
		Clear = 5376u,
		And,
		AndReverse,
		Copy,
		AndInverted,
		NoOp,
		XOr,
		Or,
		NOr,
		Equiv,
		Invert,
		OrReverse,
		CopyInverted,
		OrInverted,
		NAnd,
		Set
	}
}
