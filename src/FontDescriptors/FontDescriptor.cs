/*
 * Presents a font descriptor dictionary held in a TreeNode as typed properties. CreateFromPOS
 * keeps one wrapper per node in the node's annotation. Each property reads its entry from the root
 * record by a CacheKey, using a lookup that matches the expected kind (name, string, number,
 * integer, array or stream), then wraps the found node through that type's CreateFromPOS. Setters
 * store the value's underlying node under the same key, so reads and writes go straight to the
 * tree.
 */
namespace FontDescriptors
{
	using DictionaryBases;
	using ObjectTree;
	using System;
	using System.Text;
	using Naming;
	using Numbers;
	using PdfGeometry;
	using PdfIntegerNumbers;
	using FontFiles;
	using App.Text;
	using App.Caching2;

	internal class FontDescriptor : DictionaryBase
	{
		/// <summary>
		/// Only an empty annotation triggers creation; if the node already carries a wrapper not
		/// derived from FontDescriptor, the cast throws InvalidCastException.
		/// </summary>
		internal static FontDescriptor CreateFromPOS(TreeNode dict)
		{
			if (dict.GetAnnotation() == null) 
			{
				dict.SetAnnotation(new FontDescriptor(dict));
			}
			return (FontDescriptor)dict.GetAnnotation();
		}

		/// <summary>
		/// Being internal lets ExtendedFontDescriptor chain here through base(a); calling it
		/// directly bypasses the annotation cache and yields a separate wrapper.
		/// </summary>
		internal FontDescriptor(TreeNode a)
		{
			SetDictionary((global::Tree.Core.TreeNode)a);
		}

		public NameWrapper FontName
		{
			get
			{
				// Getters return null when the lookup finds nothing; a FontName entry is fetched
				// as a name node and wrapped in a NameWrapper.
				var a = GetRootRecord().GetName(CacheKey.FontName);
				return (a != null) ?
					NameWrapper.CreateFromPOS(a)
					: null;
			}
			set
			{
				// A null value passes null to SetChild; otherwise the node returned by the value's
				// GetDictionary is stored under the key.
				GetRootRecord().SetChild(CacheKey.FontName, value?.GetDictionary());
			}
		}

		public TextBinding FontFamily
		{
			get
			{
				// FontFamily is read with GetString, so its wrapper is a TextBinding rather than a
				// name.
				var a = GetRootRecord().GetString(CacheKey.FontFamily);
				return (a != null) ?
					TextBinding.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontFamily, value?.GetDictionary());
			}
		}

		public NameWrapper FontStretch
		{
			get
			{
				var a = GetRootRecord().GetName(CacheKey.FontStretch);
				return (a != null) ?
					NameWrapper.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontStretch, value?.GetDictionary());
			}
		}

		public NumberNode FontWeight
		{
			get
			{
				// FontWeight uses the general number lookup, unlike Flags, which goes through
				// GetInteger.
				var a = GetRootRecord().GetNumber(CacheKey.FontWeight);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontWeight, value?.GetDictionary());
			}
		}

		public PdfIntegerNumber Flags
		{
			get
			{
				// Flags is looked up as an integer node and wrapped as PdfIntegerNumber.
				var a = GetRootRecord().GetInteger(CacheKey.Flags);
				return (a != null) ?
					PdfIntegerNumber.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Flags, value?.GetDictionary());
			}
		}

		public TransformMatrix FontBBox
		{
			get
			{
				// FontBBox is fetched as an array node and handed to TransformMatrix.CreateFromPOS
				// for its wrapper.
				var a = GetRootRecord().GetArray(CacheKey.FontBBox);
				return (a != null) ?
					TransformMatrix.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontBBox, value?.GetDictionary());
			}
		}

		public NumberNode ItalicAngle
		{
			get
			{
				// ItalicAngle, like the metric properties after it, reads a number node and wraps
				// it as NumberNode.
				var a = GetRootRecord().GetNumber(CacheKey.ItalicAngle);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.ItalicAngle, value?.GetDictionary());
			}
		}

		public NumberNode Ascent
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.Ascent);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Ascent, value?.GetDictionary());
			}
		}

		public NumberNode Descent
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.Descent);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Descent, value?.GetDictionary());
			}
		}

		public NumberNode Leading
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.Leading);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Leading, value?.GetDictionary());
			}
		}

		public NumberNode CapHeight
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.CapHeight);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.CapHeight, value?.GetDictionary());
			}
		}

		public NumberNode XHeight
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.XHeight);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.XHeight, value?.GetDictionary());
			}
		}

		public NumberNode StemV
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.StemV);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.StemV, value?.GetDictionary());
			}
		}

		public NumberNode StemH
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.StemH);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.StemH, value?.GetDictionary());
			}
		}

		public NumberNode AvgWidth
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.AvgWidth);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.AvgWidth, value?.GetDictionary());
			}
		}

		public NumberNode MaxWidth
		{
			get
			{
				var a = GetRootRecord().GetNumber(CacheKey.MaxWidth);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.MaxWidth, value?.GetDictionary());
			}
		}

		public NumberNode MissingWidth
		{
			get
			{
				// MissingWidth follows the same number pattern, so a null result only means the
				// number lookup found no entry.
				var a = GetRootRecord().GetNumber(CacheKey.MissingWidth);
				return (a != null) ?
					NumberNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.MissingWidth, value?.GetDictionary());
			}
		}

		public FontFileStream FontFile
		{
			get
			{
				// The three font file properties each look up a stream under their own key and
				// wrap it as FontFileStream.
				var a = GetRootRecord().GetStream(CacheKey.FontFile);
				return (a != null) ?
					FontFileStream.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontFile, value?.GetDictionary());
			}
		}

		public FontFileStream FontFile2
		{
			get
			{
				var a = GetRootRecord().GetStream(CacheKey.FontFile2);
				return (a != null) ?
					FontFileStream.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontFile2, value?.GetDictionary());
			}
		}

		public FontFileStream FontFile3
		{
			get
			{
				var a = GetRootRecord().GetStream(CacheKey.FontFile3);
				return (a != null) ?
					FontFileStream.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.FontFile3, value?.GetDictionary());
			}
		}

		public TextBinding CharSet
		{
			get
			{
				// CharSet, like FontFamily, uses the string lookup and returns a TextBinding
				// wrapper.
				var a = GetRootRecord().GetString(CacheKey.CharSet);
				return (a != null) ?
					TextBinding.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.CharSet, value?.GetDictionary());
			}
		}
	}
}
