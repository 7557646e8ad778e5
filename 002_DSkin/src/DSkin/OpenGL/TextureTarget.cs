/*
 * Texture targets; Texture2D takes the next value after Texture1D, 3553.
 */
namespace DSkin.OpenGL
{
	public enum TextureTarget : uint
	{
		Texture1D = 3552u,
		Texture2D
	}
}
