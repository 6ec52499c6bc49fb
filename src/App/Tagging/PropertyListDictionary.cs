/*
 * Wraps a property-list dictionary node and exposes its marked-content entries as typed
 * properties: a marked-content identifier plus actual, language, alternate and expansion text.
 * Each getter reads its key from the root record and returns null when the entry is absent. Each
 * setter writes the value's underlying node, or null, back under the same key. CreateFromPOS
 * caches one wrapper per node in its annotation, so repeated lookups share it.
 */
namespace App.Tagging
{
	internal class PropertyListDictionary : DictionaryBases.DictionaryBase
	{
		public PdfIntegerNumbers.PdfIntegerNumber MCID
		{
			get
			{
				PdfIntegers.PdfInteger mcid = GetRootRecord().GetInteger(App.Caching2.CacheKey.MCID);
				// Both sides are typed as NumericNode, so the comparison uses that type's
				// equality; a missing entry yields null rather than a wrapped null.
				if (!((Tree.Numerics.NumericNode)mcid == (Tree.Numerics.NumericNode)null))
				{
					return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(mcid);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(App.Caching2.CacheKey.MCID, value?.GetDictionary());
			}
		}

		public App.Text.TextBinding ActualText
		{
			get
			{
				Tree.Core.TreeNode child = GetRootRecord().GetChild(App.Caching2.CacheKey.ActualText);
				if (child != null)
				{
					// ActualText is read with GetChild rather than GetString, so an entry of
					// another kind throws a PageException instead of returning null.
					if (!child.IsSlot())
					{
						throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660689960));
					}
					return App.Text.TextBinding.CreateFromPOS(child.AsSlot());
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(App.Caching2.CacheKey.ActualText, value?.GetDictionary());
			}
		}

		public App.Text.TextBinding Lang
		{
			get
			{
				Payloads.BlobNode text = GetRootRecord().GetString(App.Caching2.CacheKey.Lang);
				if (text != null)
				{
					return App.Text.TextBinding.CreateFromPOS(text);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(App.Caching2.CacheKey.Lang, value?.GetDictionary());
			}
		}

		public App.Text.TextBinding Alt
		{
			get
			{
				Payloads.BlobNode text = GetRootRecord().GetString(App.Caching2.CacheKey.Alt);
				if (text != null)
				{
					return App.Text.TextBinding.CreateFromPOS(text);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(App.Caching2.CacheKey.Alt, value?.GetDictionary());
			}
		}

		public App.Text.TextBinding Expansion
		{
			get
			{
				// Expansion text is stored under the E key.
				Payloads.BlobNode text = GetRootRecord().GetString(App.Caching2.CacheKey.E);
				if (text != null)
				{
					return App.Text.TextBinding.CreateFromPOS(text);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(App.Caching2.CacheKey.E, value?.GetDictionary());
			}
		}

		public static PropertyListDictionary CreateFromPOS(ObjectTree.TreeNode dict)
		{
			// The first call attaches a new wrapper to the node and later calls return that same
			// instance. An annotation of another type makes the cast below throw
			// InvalidCastException.
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new PropertyListDictionary(dict));
			}
			return (PropertyListDictionary)(object)dict.GetAnnotation();
		}

		private PropertyListDictionary(ObjectTree.TreeNode dictionary)
		{
			SetDictionary(dictionary);
		}
	}
}
