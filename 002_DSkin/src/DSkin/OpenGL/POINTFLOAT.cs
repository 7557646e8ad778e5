/*
 * Plain pair of float coordinates in a mutable value type whose fields default to zero.
 */
namespace DSkin.OpenGL
{
	public struct POINTFLOAT
	{
		public float x;
		public float y;
	}
}
