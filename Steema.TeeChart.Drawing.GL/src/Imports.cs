/*
 * Declares the native GDI, kernel and WGL entry points, with marshalled layouts for the bitmap
 * header and the pixel-format descriptor, that put OpenGL on a device context. The declarations
 * set no order, but the Win32 sequence they serve is to get or create a DC, choose and set a pixel
 * format on it, then create a WGL context for it and make that context current.
 */
namespace Steema.TeeChart.Drawing.GL
{
	using System;
	using System.Runtime.InteropServices ;

	/// <summary>
	/// The Win32 GDI and OpenGL (WGL) calls and structures that OpenGL uses. They exist only on
	/// Windows; elsewhere the first call throws DllNotFoundException or EntryPointNotFoundException.
	/// </summary>
	public class Imports
	{
		public const string LIBRARY_OPENGL = "opengl32.dll" ;
		public const uint DIB_RGB_COLORS = 0 ;
		public const uint PFD_SUPPORT_COMPOSITION = 0x8000 ;

		/// <summary>
		/// The first eleven fields make up the 40-byte bitmap header, so biSize takes 40, and
		/// bmiColors is one four-byte colour entry; because this is a class, it is passed to native
		/// code by pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class BITMAPINFO
		{
			public int biSize ;
			public int biWidth ;
			public int biHeight ;
			public short biPlanes ;
			public short biBitCount ;
			public int biCompression ;
			public int biSizeImage ;
			public int biXPelsPerMeter ;
			public int biYPelsPerMeter ;
			public int biClrUsed ;
			public int biClrImportant ;
			public int bmiColors ;
		}

		/// <summary>
		/// Its fields add up to 40 bytes, the value nSize takes; the [In, Out] on
		/// DescribePixelFormat copies the driver's description back into this same object.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class PIXELFORMATDESCRIPTOR
		{
			public short nSize ;
			public short nVersion ;
			public uint dwFlags ;
			public byte iPixelType ;
			public byte cColorBits ;
			public byte cRedBits ;
			public byte cRedShift ;
			public byte cGreenBits ;
			public byte cGreenShift ;
			public byte cBlueBits ;
			public byte cBlueShift ;
			public byte cAlphaBits ;
			public byte cAlphaShift ;
			public byte cAccumBits ;
			public byte cAccumRedBits ;
			public byte cAccumGreenBits ;
			public byte cAccumBlueBits ;
			public byte cAccumAlphaBits ;
			public byte cDepthBits ;
			public byte cStencilBits ;
			public byte cAuxBuffers ;
			public byte iLayerType ;
			public byte bReserved ;
			public uint dwLayerMask ;
			public uint dwVisibleMask ;
			public uint dwDamageMask ;
		}

		[DllImport("kernel32", SetLastError = true)]
		public static extern IntPtr LoadLibrary(string name) ;
		[DllImport("user32")]
		public static extern IntPtr GetDC(IntPtr hWnd) ;
		[DllImport("gdi32")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc) ;
		[DllImport("gdi32")]
		public static extern bool DeleteDC(IntPtr hdc) ;
		[DllImport("gdi32")]
		public static extern bool DeleteObject(IntPtr h) ;
		[DllImport("gdi32")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h) ;
		[DllImport("gdi32")]
		public static extern uint GetObjectType(IntPtr h) ;
		/// <summary>
		/// Returns a one-based format index, or 0 on failure, with the reason in
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("gdi32", SetLastError = true)]
		public static extern int ChoosePixelFormat(IntPtr hdc, [In] PIXELFORMATDESCRIPTOR pfd) ;
		[DllImport("gdi32", SetLastError = true)]
		public static extern int SetPixelFormat(IntPtr hdc, int format, [In] PIXELFORMATDESCRIPTOR pfd) ;
		[DllImport("gdi32")]
		public static extern int DescribePixelFormat(IntPtr hdc, int format, uint size, [In, Out] PIXELFORMATDESCRIPTOR pfd) ;
		/// <summary>
		/// The pixel memory comes back in bits and belongs to the bitmap, so it stays valid until
		/// DeleteObject frees the returned handle.
		/// </summary>
		[DllImport("gdi32")]
		public static extern IntPtr CreateDIBSection(IntPtr hdc, [In] BITMAPINFO bmi, uint usage, out IntPtr bits, IntPtr hSection, uint offset) ;
		[DllImport(LIBRARY_OPENGL)]
		public static extern IntPtr wglCreateContext(IntPtr hdc) ;
		[DllImport(LIBRARY_OPENGL)]
		public static extern bool wglMakeCurrent(IntPtr hdc, IntPtr hglrc) ;
		[DllImport(LIBRARY_OPENGL)]
		public static extern bool wglDeleteContext(IntPtr hglrc) ;
	}
}
