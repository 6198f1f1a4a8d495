using System;
using System.Drawing;

namespace Steema.TeeChart.Drawing.GL
{
	/// <summary>
	/// Retained information about a font, so that we do not need to calculate it
	/// repeatedly.
	/// </summary>
	public struct GLFontCache
	{
		public UInt32 Offset;                                  // offset to first glyph
		public string Name;                                    // Court or Times
		public int Weight;                                     // bold or normal
		public bool Bold;                                      // Is this font bold?
		public bool Italic;                                    // Is this font italic
		public bool Underline;                                 // Is this font a under line
		public bool Strikeout;                                 // Is this font strikeout font
		/// <summary>
		/// This is a reference, so copies of this struct share one Font. Disposing it through any
		/// copy affects all of them.
		/// </summary>
		public System.Drawing.Font Font;                       // The font we want to display
		public int Extrusion;                                  // Npr. A 3D effect of sorts
	}

}
