/*
 * Reads font-wide settings from a compact font's Top DICT. The base DictReader fills
 * operandsByOperator from the decoder, and each getter looks up one operator and unboxes its
 * operands with the cast it expects. String entries hold string indexes, which are turned into
 * text through the CffReader kept in strings. Offsets such as CharStrings, Private, FDArray and
 * FDSelect are returned raw for the caller to seek to. Every call repeats the lookup, and array
 * results are newly allocated each time.
 */
using System;
using System.Text;
using CffFormat;
using Fonts.Dict;
using Metadata;

namespace FontMetrics
{
	/// <summary>
	/// The Top DICT of a compact font: reads its entries from the operator-to-operands map. Each
	/// getter returns a fixed default when its key is absent.
	/// </summary>
	internal class TopDict : DictReader
	{
		private readonly CffReader strings;

		/// <summary>
		/// Reads the Top DICT of length bytes at the decoder's position.
		/// </summary>
		public TopDict(CffReader reader, long length)
			: base(reader.GetDecoder(), length)
		{
			// The decoder went to the base constructor for parsing, and the reader itself is kept
			// so string indexes can be looked up later.
			this.strings = reader;
		}
		public string Version
		{
			get 
			{
				object[] array;
				// The operand is a string index, not text, and GetString maps it to the string;
				// null means the entry is absent.
				if (base.operandsByOperator.TryGetValue(DictOperator.Version, out array))
				{
					return this.strings.GetString((int)(array[0]));
				}
				return null;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string Notice()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.Notice, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string FullName()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.FullName, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string FamilyName()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.FamilyName, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string Weight()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.Weight, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string Copyright()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.Copyright, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsFixedPitch()
		{
			object[] array;
			// Any nonzero operand means true, and an absent entry means false.
			return base.operandsByOperator.TryGetValue(DictOperator.IsFixedPitch, out array) && (int)(array[0]) != 0;
		}
		public double ItalicAngle
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.ItalicAngle, out array))
				{
					// Unlike FontMatrix, this unboxes directly, so the stored operand must be a
					// boxed double.
					return (double)(array[0]);
				}
				return 0.0;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public double UnderlinePosition()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.UnderlinePosition, out array))
			{
				return (double)(array[0]);
			}
			// When absent, the position falls back to -100, and UnderlineThickness below falls
			// back to 50.
			return -100.0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public double UnderlineThickness()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.UnderlineThickness, out array))
			{
				return (double)(array[0]);
			}
			return 50.0;
		}
		public int PaintType
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.PaintType, out array))
				{
					return (int)(array[0]);
				}
				return 0;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int LanguageGroup()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.LanguageGroup, out array))
			{
				return (int)(array[0]);
			}
			// When absent, LanguageGroup falls back to 2, unlike PaintType and UniqueId, which
			// fall back to 0.
			return 2;
		}
		public double[] FontMatrix
		{
			get 
			{
				object[] array;
				// Six operands are converted to double, whether stored as integers or reals.
				if (base.operandsByOperator.TryGetValue(DictOperator.FontMatrix, out array))
				{
					// A new array is built from the first six operands on each call, and any extra
					// operands are ignored.
					return new double[]
					{
						Convert.ToDouble(array[0]),
						Convert.ToDouble(array[1]),
						Convert.ToDouble(array[2]),
						Convert.ToDouble(array[3]),
						Convert.ToDouble(array[4]),
						Convert.ToDouble(array[5])
					};
				}
				// The default matrix scales both axes by 0.001 with no skew or offset, so 1000
				// glyph units map to one unit.
				return new double[]
				{
					0.001,
					0.0,
					0.0,
					0.001,
					0.0,
					0.0
				};
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int UniqueId()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.UniqueId, out array))
			{
				return (int)(array[0]);
			}
			return 0;
		}
		public double[] FontBBox
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.FontBBox, out array))
				{
					// Each of the four operands is unboxed as int and widened to double; for
					// example, -50, -200, 1000, 900 become -50.0, -200.0, 1000.0, 900.0.
					return new double[]
					{
						(int)(array[0]),
						(int)(array[1]),
						(int)(array[2]),
						(int)(array[3])
					};
				}
				// An absent box gives a fresh all-zero array on each call, so callers may change
				// it freely.
				return new double[]
				{
					0.0,
					0.0,
					0.0,
					0.0
				};
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public double StrokeWidth()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.StrokeWidth, out array))
			{
				// Like UnderlinePosition, StrokeWidth falls back to -100 when absent.
				return (double)(array[0]);
			}
			return -100.0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int[] BlueValues()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.BlueValues, out array))
			{
				// Copies every operand in order, so the result is as long as the entry; an absent
				// entry gives null, not an empty array.
				int[] array2 = new int[array.Length];
				for (int i = 0; i < array.Length; i++)
				{
					array2[i] = (int)(array[i]);
				}
				return array2;
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CharsetOffset()
		{
			object[] array;
			// The Charset offset falls back to 0 when absent, as Encoding and SyntheticBase do,
			// unlike CharStringsOffset, which gives -1.
			if (base.operandsByOperator.TryGetValue(DictOperator.Charset, out array))
			{
				return (int)(array[0]);
			}
			return 0;
		}
		public int Encoding
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.Encoding, out array))
				{
					return (int)(array[0]);
				}
				return 0;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int SyntheticBase()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.SyntheticBase, out array))
			{
				return (int)(array[0]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int PrivateSize()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.Private, out array))
			{
				// The Private entry carries two operands: the size read here at index 0 and the
				// offset that PrivateOffset reads at index 1.
				return (int)(array[0]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int PrivateOffset()
		{
			object[] array;
			// Shares the Private entry and reads its second operand, so that entry needs at
			// least two operands.
			if (base.operandsByOperator.TryGetValue(DictOperator.Private, out array))
			{
				return (int)(array[1]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CharStringsOffset()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.CharStrings, out array))
			{
				return (int)(array[0]);
			}
			// An absent entry gives -1, so a real offset of 0 can still be told apart from a
			// missing entry.
			return -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string PostScript()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.PostScript, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string BaseFontName()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.BaseFontName, out array))
			{
				return this.strings.GetString((int)(array[0]));
			}
			return null;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int[] BaseFontBlend()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.BaseFontBlend, out array))
			{
				// The operands are deltas, and each element adds the running total; for example,
				// 10, 5, -3 give 10, 15, 12.
				int[] array2 = new int[array.Length];
				array2[0] = (int)(array[0]);
				for (int i = 1; i < array.Length; i++)
				{
					array2[i] = (int)(array[i]) + array2[i - 1];
				}
				return array2;
			}
			return null;
		}
		public string Registry
		{
			get 
			{
				object[] array;
				// Registry, Ordering and Supplement share the Ros entry: indexes 0 and 1 are
				// string indexes, and index 2 is an integer.
				if (base.operandsByOperator.TryGetValue(DictOperator.Ros, out array))
				{
					return this.strings.GetString((int)(array[0]));
				}
				return null;
			}
		}
		public string Ordering
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.Ros, out array))
				{
					return this.strings.GetString((int)(array[1]));
				}
				return null;
			}
		}
		public int Supplement
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.Ros, out array))
				{
					return (int)(array[2]);
				}
				// -1 marks a missing Ros entry here, where Registry and Ordering mark it with
				// null.
				return -1;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CidFontVersion()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.CidFontVersion, out array))
			{
				// The CID getters only read the map and never check whether the font is CID-keyed,
				// so a font without these entries gets the defaults.
				return (int)(array[0]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CidFontRevision()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.CidFontRevision, out array))
			{
				return (int)(array[0]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CidFontType()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.CidFontType, out array))
			{
				return (int)(array[0]);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int CidCount()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.CidCount, out array))
			{
				return (int)(array[0]);
			}
			// Fallback count when the entry is absent.
			return 8720;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int UidBase()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.UidBase, out array))
			{
				return (int)(array[0]);
			}
			// -1 marks the value as absent, unlike CidFontVersion, CidFontRevision and CidFontType,
			// which fall back to 0.
			return -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int FDArrayOffset()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.FDArray, out array))
			{
				return (int)(array[0]);
			}
			// FDArray and FDSelect give -1 when absent, like CharStringsOffset.
			return -1;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public int FDSelectOffset()
		{
			object[] array;
			if (base.operandsByOperator.TryGetValue(DictOperator.FDSelect, out array))
			{
				return (int)(array[0]);
			}
			return -1;
		}
		public string FontName
		{
			get 
			{
				object[] array;
				if (base.operandsByOperator.TryGetValue(DictOperator.FontName, out array))
				{
					return this.strings.GetString((int)(array[0]));
				}
				return null;
			}
		}
	}
}
