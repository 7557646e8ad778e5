/*
 * Stencil comparison functions numbered from 512 to Always at 519 in declaration order.
 */
namespace DSkin.OpenGL
{
	public enum StencilFunction : uint
	{
		Never = 512u,
		Less,
		Equal,
		LessThanOrEqual,
		Great,
		NotEqual,
		GreaterThanOrEqual,
		Always
	}
}
