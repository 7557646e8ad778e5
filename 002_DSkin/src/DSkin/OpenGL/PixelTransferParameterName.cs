/*
 * Sixteen pixel transfer parameter names running from 3344 to 3359 in declaration order, with
 * DepthBias last at 3359.
 */
namespace DSkin.OpenGL
{
	public enum PixelTransferParameterName : uint
	{
		MapColor = 3344u,
		MapStencil,
		IndexShift,
		IndexOffset,
		RedScale,
		RedBias,
		ZoomX,
		ZoomY,
		GreenScale,
		GreenBias,
		BlueScale,
		BlueBias,
		AlphaScale,
		AlphaBias,
		DepthScale,
		DepthBias
	}
}
