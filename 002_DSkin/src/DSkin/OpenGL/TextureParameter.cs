/*
 * Texture parameter names; 4098 is skipped, so TextureBorderColor and TextureBorder follow
 * TextureInternalFormat as 4100 and 4101.
 */
namespace DSkin.OpenGL
{
	public enum TextureParameter : uint
	{
		TextureWidth = 4096u,
		TextureHeight,
		TextureInternalFormat = 4099u,
		TextureBorderColor,
		TextureBorder
	}
}
