namespace PdfStructureStream
{
	/// <summary>
	/// View of a pattern whose PatternType is 1, held as a stream; PaintType lives in the stream
	/// dictionary.
	/// </summary>
	internal class StructStreamItem : PdfStructureBase.StructItemBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public PdfStreams2.PdfEncodedStream GetStream()
		{
			return GetDictionary().AsKeyed();
		}

		public PdfIntegers2.PdfIntegerNumber PaintType
		{
			get
			{
				PdfIntegers.PdfInteger paintType = GetStream().GetStreamDictionary().GetInteger(App.Caching2.CacheKey.PaintType);
				if (!((Tree.Numerics.NumericNode)paintType == (Tree.Numerics.NumericNode)null))
				{
					return PdfIntegers2.PdfIntegerNumber.CreateFromPOS(paintType);
				}
				// A missing PaintType yields null, not a default value.
				return null;
			}
			set
			{
				// Assigning null passes null to SetChild for the PaintType entry.
				GetStream().GetStreamDictionary().SetChild(App.Caching2.CacheKey.PaintType, value?.GetInteger());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetStream(PdfStreams2.PdfEncodedStream stream)
		{
			SetDictionary(stream);
		}

		public static StructStreamItem CreateFromPOS(PdfStreams2.PdfEncodedStream o)
		{
			// Cached on the stream, so one instance exists per stream.
			if (o.GetAnnotation() == null)
			{
				o.SetAnnotation(new StructStreamItem(o));
			}
			return (StructStreamItem)(object)o.GetAnnotation();
		}

		private StructStreamItem(PdfStreams2.PdfEncodedStream stream)
		{
			SetStream(stream);
		}
	}
}
