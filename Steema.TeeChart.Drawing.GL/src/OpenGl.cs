/*
 * Wraps Win32 GDI and WGL calls so OpenGL can render into a GDI device context. The constructor
 * loads the OpenGL library and creates a memory DC compatible with the screen. Create or CreateDIB
 * then frees any previous bitmap and context, builds a DIB section, selects it into the caller's
 * DC, and sets a pixel format there, which also creates the rendering context. Destroy frees the
 * bitmap and the context. The finalizer also deletes the memory DC, which therefore lives across
 * repeated Create calls.
 */
namespace Steema.TeeChart.Drawing.GL
{
	using System;
	using System.ComponentModel ;
	using System.Runtime.InteropServices ;
	using System.Windows.Forms ;
	using System.Drawing ;
	
	public class OpenGL : Imports
	{
		public OpenGL()
		{
			handleModuleOpenGL = Imports.LoadLibrary(Imports.LIBRARY_OPENGL) ;
			FirstContext = true ;
			// True for any Windows NT version whose major number is 6. It adds the composition
			// flag when the pixel format is set.
			IsWindowsVista = Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6;
			IntPtr desktopDC = Imports.GetDC(IntPtr.Zero);
			hDC = Imports.CreateCompatibleDC(desktopDC);
		}

		~OpenGL()
		{
			Destroy();
			if (hDC != IntPtr.Zero)
			{
				Imports.DeleteDC(hDC);
				hDC = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Zeroes each handle after freeing it, so a second call does nothing.
		/// </summary>
		public virtual void Destroy()
		{
			if (hBitmap != IntPtr.Zero)
			{
				Imports.DeleteObject(hBitmap) ;
				hBitmap = IntPtr.Zero ;
			}
			ReleaseRenderContext();
		}

		/// <summary>
		/// Sets FirstContext back to true, so the next context created in SetPixelFormat(IntPtr,
		/// uint) is made current.
		/// </summary>
		private void ReleaseRenderContext()
		{
			if (handleRenderContext != IntPtr.Zero)
			{
				Imports.wglDeleteContext(handleRenderContext);
				handleRenderContext = IntPtr.Zero;
				FirstContext = true;
			}
		}

		public virtual bool Create(IntPtr fDC, int width, int height)
		{
			// Uses 24 bits per pixel.
			return CreateDIB(fDC, width, height, 24) ;
		}

		public virtual bool CreateDIB(IntPtr fDC, int width, int height, uint bitCount)
		{
			// Destroy must run first so the earlier bitmap and context are freed before new ones
			// replace their handles.
			Destroy();
			hBitmap = CreateHbitmap(fDC, width, height, bitCount);
			Imports.SelectObject(fDC, hBitmap);
			return SetPixelFormat(fDC, bitCount);
		}

		private IntPtr hDC = IntPtr.Zero ;

		private IntPtr hBitmap = IntPtr.Zero ;

		[Description("This is the graphics object used to draw to the internal GDI bitmap")]
		[Category("OpenGL")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bitmap OpenGLBitmap
		{
			// Each read builds a new Bitmap from the current DIB handle.
			get { return Image.FromHbitmap(HBitmap); }
		}

		public IntPtr HDC
		{
			get { return hDC ; }
		}

		/// <summary>
		/// Works on the internal memory DC rather than a caller's DC, and creates no rendering
		/// context. It returns false when no matching format is found or the format cannot be set.
		/// </summary>
		protected internal bool SetPixelFormat(uint bitCount)
		{
			Imports.PIXELFORMATDESCRIPTOR pfd = new Imports.PIXELFORMATDESCRIPTOR() ;
			
			pfd.nSize = 40 ;
			pfd.nVersion = 1 ;
			pfd.dwFlags = 0x39 ; // double buffer, draw to bitmap, GDI and OpenGL support
			pfd.iPixelType = 0 ;
			pfd.cColorBits = (byte)bitCount ;
			pfd.cRedBits = 0 ;
			pfd.cRedShift = 0 ;
			pfd.cGreenBits = 0 ;
			pfd.cGreenShift = 0 ;
			pfd.cBlueBits = 0 ;
			pfd.cBlueShift = 0 ;
			pfd.cAlphaBits = 0 ;
			pfd.cAlphaShift = 0 ;
			pfd.cAccumBits = 0 ;
			pfd.cAccumRedBits = 0 ;
			pfd.cAccumGreenBits = 0 ;
			pfd.cAccumBlueBits = 0 ;
			pfd.cAccumAlphaBits = 0 ;
			pfd.cDepthBits = 32 ;
			pfd.cStencilBits = 1 ;
			pfd.cAuxBuffers = 0 ;
			pfd.iLayerType = 0 ;
			pfd.bReserved = 0 ;
			pfd.dwLayerMask = 0 ;
			pfd.dwVisibleMask = 0 ;
			pfd.dwDamageMask = 0 ;
			int pixelFormat;
			if ((pixelFormat = Imports.ChoosePixelFormat(hDC,pfd)) == 0)
				return false ;
			if (Imports.SetPixelFormat(hDC,pixelFormat,pfd)==0)
			{
				int dwError = Marshal.GetLastWin32Error() ;
				return false ;
			}
			return true ;
		}

		public IntPtr HBitmap
		{
			get { return hBitmap ; }
		}

		public IntPtr CreateHbitmap(IntPtr fDC, int width, int height, uint bitCount)
		{
			Imports.BITMAPINFO bmi = new Imports.BITMAPINFO() ;
			// The 40-byte header size and a positive height give a bottom-up DIB, for example
			// 100×50 at 24 bits.
			bmi.biSize = 40 ;
			bmi.biBitCount = (short)bitCount ;
			bmi.biPlanes = 1 ;
			bmi.biWidth = width ;
			bmi.biHeight = height ;
			IntPtr zero ;
			return Imports.CreateDIBSection(fDC, bmi, Imports.DIB_RGB_COLORS, out zero, IntPtr.Zero,0);
		}

		/// <summary>
		/// Flag example: a memory DC, where GetObjectType returns 10, gives 0x220|0x8|0x1000 =
		/// 0x1228. A window DC gives 0x220|0x4|0x1|0x1000 = 0x1225.
		/// </summary>
		protected internal bool SetPixelFormat(IntPtr fDC, uint bitCount)
		{
			Imports.PIXELFORMATDESCRIPTOR pfd = new Imports.PIXELFORMATDESCRIPTOR();
			
			pfd.nSize = 40;
			pfd.nVersion = 1;
			pfd.dwFlags = 0x220; // OpenGL support, swap exchange
			if (Imports.GetObjectType(fDC) == 10u) // memory DC
				pfd.dwFlags |= 0x8; // draw to bitmap
			else
			{
				pfd.dwFlags |= 0x4; // draw to window
				pfd.dwFlags |= 0x1; // double buffer
			}
			pfd.dwFlags |= 0x1000; // generic accelerated

			if (this.IsWindowsVista)
			{
				pfd.dwFlags |= PFD_SUPPORT_COMPOSITION;
			}

			pfd.iPixelType = 0;
			pfd.cColorBits = (byte)bitCount;
			pfd.cRedBits = 0;
			pfd.cRedShift = 0;
			pfd.cGreenBits = 0;
			pfd.cGreenShift = 0;
			pfd.cBlueBits = 0;
			pfd.cBlueShift = 0;
			pfd.cAlphaBits = 0;
			pfd.cAlphaShift = 0;
			pfd.cAccumBits = 0;
			pfd.cAccumRedBits = 0;
			pfd.cAccumGreenBits = 0;
			pfd.cAccumBlueBits = 0;
			pfd.cAccumAlphaBits = 0;
			pfd.cDepthBits = 32;
			pfd.cStencilBits = 1;
			pfd.cAuxBuffers = 0;
			pfd.iLayerType = 0;
			pfd.bReserved = 0;
			pfd.dwLayerMask = 0;
			pfd.dwVisibleMask = 0;
			pfd.dwDamageMask = 0;
			int pixelFormat;
			if ((pixelFormat = Imports.ChoosePixelFormat(fDC,pfd)) == 0)
				return false ;
			if (Imports.SetPixelFormat(fDC,pixelFormat,pfd)!=0)
			{
				// DescribePixelFormat fills pfd with the format actually chosen. Releasing the old
				// context first keeps at most one context held.
				Imports.DescribePixelFormat(fDC,pixelFormat,40,pfd) ;
				ReleaseRenderContext();
				handleRenderContext = Imports.wglCreateContext(fDC) ;
				// Only the first context created since the previous one was released is made
				// current.
				if ((FirstContext) && (handleRenderContext != IntPtr.Zero))
				{
					Imports.wglMakeCurrent(fDC, handleRenderContext);
					FirstContext=false ;
				}
			}
			else
			{
				int dwError = Marshal.GetLastWin32Error();
				return false ;
			}
			return true ;
		}

		private Graphics graphicsGDI ;
		private Bitmap bitmapGDI ;

		private int width ;
		private int height ;
		public int Width { get { return width; } }
		public int Height { get { return height; } }

		/// <summary>
		/// Zero whenever no rendering context exists. Both Destroy and each successful
		/// SetPixelFormat(IntPtr, uint) replace it.
		/// </summary>
		private IntPtr handleRenderContext = IntPtr.Zero ;
		private IntPtr handleModuleOpenGL = IntPtr.Zero ;
		private bool FirstContext ;

		// ReSharper disable InconsistentNaming
		private bool IsWindowsVista;
		// ReSharper restore InconsistentNaming
	}
}
