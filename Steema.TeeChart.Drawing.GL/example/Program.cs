using System;
using System.Drawing;
using Steema.TeeChart.Drawing.GL;

namespace GLExample
{
    /// <summary>
    /// Converts a colour to OpenGL's four floats, then asks the host for an OpenGL context on a
    /// 64 x 48 bitmap, and says what it got or why the host refused.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            float[] rgba = new float[4];
            CanvasGL.ColorToGL(Color.FromArgb(255, 255, 128, 0), ref rgba);
            Console.WriteLine("Orange as GL: {0:0.###} {1:0.###} {2:0.###} {3:0.###}", rgba[0], rgba[1], rgba[2], rgba[3]);
            try
            {
                OpenGL gl = new OpenGL();
                bool created = gl.Create(gl.HDC, 64, 48);
                Console.WriteLine("OpenGL context on a 64x48 bitmap: {0}", created ? "created" : "refused");
                gl.Destroy();
                return 0;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                Console.WriteLine("The host refused: {0}", ex.Message);
                return 0;
            }
        }
    }
}
