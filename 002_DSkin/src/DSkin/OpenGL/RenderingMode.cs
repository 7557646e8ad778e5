/*
 * Rendering modes; Feedback and Select follow Render as 7169 and 7170.
 */
namespace DSkin.OpenGL
{
	public enum RenderingMode : uint
	{
		Render = 7168u,
		Feedback,
		Select
	}
}
