/*
 * Presents a RectangleCore as two corner points, each with an X and a Y that can be read and
 * written. The class holds no coordinates itself: every getter and setter goes through a chain of
 * calls on the core.
 */
using SFRqGyjKmF1TLOEBlaj;

namespace RectangleObjects
{
	internal class PdfRectangle
	{
		/// <summary>
		/// The first call stores a new wrapper on the core through vatev14Sgi, and later calls
		/// return that stored instance.
		/// </summary>
		public static PdfRectangle Wrap(RectangleCore rectangle)
		{
			if (rectangle.kmMeTilf6v() == null)
			{
				rectangle.vatev14Sgi(new PdfRectangle(rectangle));
			}
			return (PdfRectangle)rectangle.kmMeTilf6v();
		}

		private PdfRectangle(RectangleCore rectangle)
		{
			core = rectangle;
		}

		/// <summary>
		/// Builds a new core through RectangleCore.Qo3pOToiGf. The new instance is not stored on
		/// that core, so a later Wrap of the core creates a separate wrapper.
		/// </summary>
		public PdfRectangle(double x1, double y1, double x2, double y2)
		{
			core = RectangleCore.Qo3pOToiGf(x1, y1, x2, y2);
		}

		public RectangleCore GetCore()
		{
			return core;
		}

		public double GetLowerLeftX()
		{
			// Each getter and its setter share one accessor on core, E46pRMa3g5 here, followed by
			// B81SGYxOv6. They read with h4YWE3DjSnP and write with gcGWEewhlo1.
			return core.E46pRMa3g5().B81SGYxOv6().h4YWE3DjSnP();
		}

		public void SetLowerLeftX(double value)
		{
			core.E46pRMa3g5().B81SGYxOv6().gcGWEewhlo1(value);
		}

		public double GetLowerLeftY()
		{
			return core.fCTp4bVDGY().B81SGYxOv6().h4YWE3DjSnP();
		}

		public void SetLowerLeftY(double value)
		{
			core.fCTp4bVDGY().B81SGYxOv6().gcGWEewhlo1(value);
		}

		public double GetUpperRightX()
		{
			return core.h0apM0pZZD().B81SGYxOv6().h4YWE3DjSnP();
		}

		public void SetUpperRightX(double value)
		{
			core.h0apM0pZZD().B81SGYxOv6().gcGWEewhlo1(value);
		}

		public double GetUpperRightY()
		{
			return core.fvTpa5qONb().B81SGYxOv6().h4YWE3DjSnP();
		}

		public void SetUpperRightY(double value)
		{
			core.fvTpa5qONb().B81SGYxOv6().gcGWEewhlo1(value);
		}

		private readonly RectangleCore core;
	}
}
