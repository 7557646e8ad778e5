/*
 * Three consecutive unsigned hint modes; Fastest and Nicest follow DontCare at 4353 and 4354.
 */
namespace DSkin.OpenGL
{
	public enum HintMode : uint
	{
		DontCare = 4352u,
		Fastest = 4353u,
		Nicest = 4354u
	}
}
