/*
 * Wraps a stream node as a tiling pattern and reads and writes PaintType in the stream's
 * dictionary, not in the node itself. The constructor stores the stream through SetStream, and
 * GetStream relies on that when it views the stored object as keyed. CreateFromPOS caches one
 * wrapper per stream in its annotation.
 */
namespace Pdf.Pattern
{
	internal class TilingPattern : PatternBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public PdfEncodedStreams.PdfEncodedStream GetStream()
		{
			return GetDictionary().AsKeyed();
		}

		public PdfIntegerNumbers.PdfIntegerNumber PaintType
		{
			get
			{
				PdfIntegers.PdfInteger paintType = GetStream().GetStreamDictionary().GetInteger(App.Caching2.CacheKey.PaintType);
				if (!((Tree.Numerics.NumericNode)paintType == (Tree.Numerics.NumericNode)null))
				{
					return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(paintType);
				}
				return null;
			}
			set
			{
				GetStream().GetStreamDictionary().SetChild(App.Caching2.CacheKey.PaintType, value?.GetInteger());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetStream(PdfEncodedStreams.PdfEncodedStream stream)
		{
			SetDictionary(stream);
		}

		public static TilingPattern CreateFromPOS(PdfEncodedStreams.PdfEncodedStream o)
		{
			if (o.GetAnnotation() == null)
			{
				o.SetAnnotation(new TilingPattern(o));
			}
			return (TilingPattern)(object)o.GetAnnotation();
		}

		private TilingPattern(PdfEncodedStreams.PdfEncodedStream stream)
		{
			SetStream(stream);
		}
	}
}
