/*
 * Stencil operations: Keep to Decrease run 7680 to 7683, while Zero is 0 and Invert is 5386.
 */
namespace DSkin.OpenGL
{
	public enum StencilOperation : uint
	{
		Keep = 7680u,
		Replace,
		Increase,
		Decrease,
		Zero = 0u,
		/// <summary>
		/// This is the same value as LogicOp.Invert.
		/// </summary>
		Invert = 5386u
	}
}
