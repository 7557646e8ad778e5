/*
 * Light model parameters; TwoSide and Ambient take 2898 and 2899 by implicit increment after
 * LocalViewer.
 */
namespace DSkin.OpenGL
{
	public enum LightModelParameter : uint
	{
		LocalViewer = 2897u,
		TwoSide,
		Ambient
	}
}
