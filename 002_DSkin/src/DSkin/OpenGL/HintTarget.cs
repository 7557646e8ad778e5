/*
 * Only PerspectiveCorrection is explicit, so PointSmooth through Fog take 3153 to 3156 by implicit
 * increment.
 */
namespace DSkin.OpenGL
{
	public enum HintTarget : uint
	{
		PerspectiveCorrection = 3152u,
		PointSmooth,
		LineSmooth,
		PolygonSmooth,
		Fog
	}
}
