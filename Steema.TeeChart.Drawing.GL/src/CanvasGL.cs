/*
 * Converts colors into four-float RGBA arrays. The Color overload scales each 0–255 channel by
 * about 1/255, so 255 gives roughly 1.0.
 */
namespace Steema.TeeChart.Drawing.GL
{
	using System.Drawing ;

	public sealed class CanvasGL
	{
		public static void ColorToGL(Color AColor, ref float[] C)
		{
			C[0] = (float)AColor.R * 0.003921569f ;
			C[1] = (float)AColor.G * 0.003921569f ;
			C[2] = (float)AColor.B * 0.003921569f ;
			C[3] = (float)AColor.A * 0.003921569f ;
		}

		public static float[] ColorToGL(double Value)
		{
			float[] Result = new float[4] ;

			Result[0] = (float)Value;
			Result[1] = (float)Value;
			Result[2] = (float)Value;
			// Alpha is fixed at fully opaque, while red, green and blue all take the same value.
			Result[3] = 1f ;

			return Result ;
		}
	}
}
