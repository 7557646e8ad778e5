/*
 * Light parameter names; each member after Ambient takes the next value, so QuadraticAttenuation
 * lands at 4617.
 */
namespace DSkin.OpenGL
{
	public enum LightParameter : uint
	{
		Ambient = 4608u,
		Diffuse,
		Specular,
		Position,
		SpotDirection,
		SpotExponent,
		SpotCutoff,
		ConstantAttenuatio,
		LinearAttenuation,
		QuadraticAttenuation
	}
}
