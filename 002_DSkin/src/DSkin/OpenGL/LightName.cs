/*
 * Eight light names numbered upward from 16384, so Light0 plus n gives Light n, ending with Light7
 * at 16391.
 */
namespace DSkin.OpenGL
{
	public enum LightName : uint
	{
		Light0 = 16384u,
		Light1,
		Light2,
		Light3,
		Light4,
		Light5,
		Light6,
		Light7
	}
}
