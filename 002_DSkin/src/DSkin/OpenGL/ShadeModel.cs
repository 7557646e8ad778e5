/*
 * Shade models; Smooth takes the next value after Flat, 7425.
 */
namespace DSkin.OpenGL
{
	public enum ShadeModel : uint
	{
		Flat = 7424u,
		Smooth
	}
}
