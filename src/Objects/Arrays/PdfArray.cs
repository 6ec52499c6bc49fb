using System;
using App.Caching2;
using NodeModel;
using PdfDictionaryObjects;
using PdfNames;
using Sizes;

namespace Objects.Arrays
{
	internal class PdfArray
	{
		private PdfDictionaryObject arrayValue;

		internal PdfArray(PdfDictionaryObject a)
		{
			SetArrayValue(a);
		}

		public PdfArray(PdfTypeCode a)
		{
			SetArrayValue(PdfDictionaryObject.CreateFromPOS(new PdfName(GetKey(a))));
		}

		/// <summary>
		/// An empty array gives an empty sequence rather than null.
		/// </summary>
		public PdfArray(PdfTypeCode[] a)
		{
			var sequence = new SequenceNode();
			foreach (var code in a)
			{
				sequence.Add(new PdfName(GetKey(code)));
			}
			SetArrayValue(PdfDictionaryObject.CreateFromPOS(sequence));
		}

		public PdfDictionaryObject ArrayValue() => arrayValue;

		private void SetArrayValue(PdfDictionaryObject a)
		{
			arrayValue = a;
		}
		public PdfArray Clone()
		{
			return new PdfArray((PdfDictionaryObject) (object) ArrayValue().GetNext());
		}

		/// <summary>
		/// Single names compare by Symbol, and sequences compare element by element in order, so
		/// the same names in a different order are unequal.
		/// </summary>
		public static bool ArraysEqual(PdfArray a, PdfArray b)
		{
			if (null == a && null == b)
			{
				return true;
			}
			if (null == a || null == b)
			{
				return false;
			}
			// A name on one side and a sequence on the other matches neither branch and falls
			// through to the final == comparison.
			if (a.ArrayValue().GetDictionary() is PdfName && b.ArrayValue().GetDictionary() is PdfName)
			{
				return (a.ArrayValue().GetDictionary() as PdfName).Symbol == (b.ArrayValue().GetDictionary() as PdfName).Symbol;
			}
			if (a.ArrayValue().GetDictionary() is SequenceNode && b.ArrayValue().GetDictionary() is SequenceNode)
			{
				var first = (a.ArrayValue().GetDictionary() as SequenceNode);
				var second = (b.ArrayValue().GetDictionary() as SequenceNode);
				// Different lengths fail early, before any elements are indexed.
				if (first.Count != second.Count)
				{
					return false;
				}
				for (int i = 0; i < first.Count; i++)
				{
					// Every element is read through AsIndexed, so each one is expected to be a
					// name.
					if (first.GetChild(i).AsIndexed().Symbol != second.GetChild(i).AsIndexed().Symbol)
					{
						return false;
					}
				}
				return true;
			}
			return a == b;
		}

		/// <summary>
		/// Maps each supported code to its cache key. Any code without a case throws, so adding a
		/// PdfTypeCode value needs a case here too.
		/// </summary>
		private static CacheKey GetKey(PdfTypeCode a)
		{
			switch (a)
			{
			case PdfTypeCode._Stroke:
				return CacheKey.Stroke;
			case PdfTypeCode.StrokeAlpha:
				return CacheKey.StrokeAlpha;
			case PdfTypeCode.NonstrokingAlpha:
				return CacheKey.FillAlpha;
			case PdfTypeCode.MiterLimit:
				return CacheKey.MiterLimit;
			case PdfTypeCode.Flatness:
				return CacheKey.Flatness;
			case PdfTypeCode.Smoothness:
				return CacheKey.Smoothness;
			case PdfTypeCode.LineWidth:
				return CacheKey.LineWidth;
			case PdfTypeCode.Font:
				return CacheKey.Font;
			case PdfTypeCode.FontSize:
				return CacheKey.FontSize;
			case PdfTypeCode.CharSpacing:
				return CacheKey.CharSpacing;
			case PdfTypeCode.HorizScaling:
				return CacheKey.HorizScaling;
			case PdfTypeCode.WordSpacing:
				return CacheKey.WordSpacing;
			case PdfTypeCode.Leading:
				return CacheKey.Leading;
			case PdfTypeCode.RenderingIntent:
				return CacheKey.RenderingIntent;
			case PdfTypeCode.SoftMaskAlpha:
				return CacheKey.SoftMaskAlpha;
			case PdfTypeCode.Transfer:
				return CacheKey.Transfer;
			case PdfTypeCode.PatternOpacity:
				return CacheKey.PatternOpacity;
			default:
				throw new Exception("Unknown graphic state parameter");
			}
		}

	}
}
