/*
 * Polygon draw modes; Lines and Filled follow Points as 6913 and 6914.
 */
namespace DSkin.OpenGL
{
	public enum PolygonMode : uint
	{
		Points = 6912u,
		Lines,
		Filled
	}
}
