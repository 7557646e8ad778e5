/*
 * Matrix stack selectors; Projection and Texture follow Modelview as 5889 and 5890.
 */
namespace DSkin.OpenGL
{
	public enum MatrixMode : uint
	{
		Modelview = 5888u,
		Projection,
		Texture
	}
}
