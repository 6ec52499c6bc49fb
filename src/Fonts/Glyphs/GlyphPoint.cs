/*
 * Outline point with 16-bit coordinates and an on-curve flag.
 */
namespace Fonts.Glyphs
{
    internal struct GlyphPoint
	{
		public short X;
		public short Y;
		public bool OnCurve;

		public GlyphPoint(short x, short y, bool onCurve)
		{
			this.X = x;
			this.Y = y;
			this.OnCurve = onCurve;
		}
	}
}
