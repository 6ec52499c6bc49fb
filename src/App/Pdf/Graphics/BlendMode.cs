/*
 * Holds the PDF object that names a blend mode. That object is a single name or a sequence of
 * names built from BlendModeName codes through GetKey, or an object handed to the internal
 * constructor. AreEquivalent compares two instances by the symbols they carry rather than by
 * reference, with special cases for null.
 */
using System;
using App.Caching2;
using NodeModel;
using PdfDictionaryObjects;
using PdfNames;

namespace App.Pdf.Graphics
{
	internal class BlendMode
	{
		/// <summary>
		/// Either a name or a sequence of names when built by the public constructors;
		/// AreEquivalent branches on which of the two it is.
		/// </summary>
		private PdfDictionaryObject value;

		internal BlendMode(PdfDictionaryObject a)
		{
			SetValue(a);
		}

		public BlendMode(BlendModeName a)
		{
			SetValue(PdfDictionaryObject.CreateFromPOS(new PdfName(GetKey(a))));
		}

		/// <summary>
		/// Builds the sequence in the array's order, one name per code; an empty array gives an
		/// empty sequence, and any unmapped code throws from GetKey.
		/// </summary>
		public BlendMode(BlendModeName[] a)
		{
			var sequence = new SequenceNode();
			foreach (var code in a)
			{
				sequence.Add(new PdfName(GetKey(code)));
			}
			SetValue(PdfDictionaryObject.CreateFromPOS(sequence));
		}

		public PdfDictionaryObject GetValue() => value;

		private void SetValue(PdfDictionaryObject a)
		{
			value = a;
		}
		public BlendMode Clone()
		{
			return new BlendMode((PdfDictionaryObject) (object) GetValue().GetNext());
		}

		public static bool AreEquivalent(BlendMode a, BlendMode b)
		{
			if (null == a && null == b)
			{
				return true;
			}
			if (null == a || null == b)
			{
				return false;
			}
			// Two single names match when their symbols match, for example two Multiply instances
			// built separately.
			if (a.GetValue().GetDictionary() is PdfName && b.GetValue().GetDictionary() is PdfName)
			{
				return (a.GetValue().GetDictionary() as PdfName).Symbol == (b.GetValue().GetDictionary() as PdfName).Symbol;
			}
			if (a.GetValue().GetDictionary() is SequenceNode && b.GetValue().GetDictionary() is SequenceNode)
			{
				var first = (a.GetValue().GetDictionary() as SequenceNode);
				var second = (b.GetValue().GetDictionary() as SequenceNode);
				// Sequences must have equal length and the same symbol at each position, so
				// Multiply, Screen does not match Screen, Multiply.
				if (first.Count != second.Count)
				{
					return false;
				}
				for (int i = 0; i < first.Count; i++)
				{
					if (first.GetChild(i).AsIndexed().Symbol != second.GetChild(i).AsIndexed().Symbol)
					{
						return false;
					}
				}
				return true;
			}
			// Mixed kinds, such as one name against one sequence, or values of other kinds, fall
			// back to reference identity of the two BlendMode objects.
			return a == b;
		}

		/// <summary>
		/// Maps each supported code to its cache key. Any code without a case throws, so adding a
		/// BlendModeName value needs a case here too.
		/// </summary>
		private static CacheKey GetKey(BlendModeName a)
		{
			switch (a)
			{
			case BlendModeName.Normal:
				return CacheKey.Normal;
			case BlendModeName.Compatible:
				return CacheKey.Compatible;
			case BlendModeName.Multiply:
				return CacheKey.Multiply;
			case BlendModeName.Screen:
				return CacheKey.Screen;
			case BlendModeName.Overlay:
				return CacheKey.Overlay;
			case BlendModeName.Darken:
				return CacheKey.Darken;
			case BlendModeName.Lighten:
				return CacheKey.Lighten;
			case BlendModeName.ColorDodge:
				return CacheKey.ColorDodge;
			case BlendModeName.ColorBurn:
				return CacheKey.ColorBurn;
			case BlendModeName.HardLight:
				return CacheKey.HardLight;
			case BlendModeName.SoftLight:
				return CacheKey.SoftLight;
			case BlendModeName.Difference:
				return CacheKey.Difference;
			case BlendModeName.Exclusion:
				return CacheKey.Exclusion;
			case BlendModeName.Hue:
				return CacheKey.Hue;
			case BlendModeName.Saturation:
				return CacheKey.Saturation;
			case BlendModeName.Color:
				return CacheKey.Color;
			case BlendModeName.Luminosity:
				return CacheKey.Luminosity;
			default:
				throw new Exception("Unknown graphic state parameter");
			}
		}

	}
}
