/*
 * Extends the font descriptor wrapper with Style and Type entries. CreateFromPOS upgrades a node's
 * cached base descriptor annotation to this type, so base and extended properties read the same
 * underlying dictionary.
 */
namespace ExtendedFontDescriptors
{
	using FontDescriptors;
	using ObjectTree;
	using System;
	using App.DictionaryObjects;
	using Naming;
	using App.Caching2;

	internal class ExtendedFontDescriptor : FontDescriptors.FontDescriptor
	{
		internal static ExtendedFontDescriptor CreateFromPOS(TreeNode dict)
		{
			// An empty annotation or a plain FontDescriptor is replaced by the extended wrapper;
			// an existing ExtendedFontDescriptor is kept, and any other annotation type makes the
			// final cast throw InvalidCastException.
			if ( 
				(dict.GetAnnotation() == null) 
				|| (!(dict.GetAnnotation() is ExtendedFontDescriptor) 
				&& (dict.GetAnnotation() is FontDescriptors.FontDescriptor))
			) 
			{
				dict.SetAnnotation(new ExtendedFontDescriptor(dict));
			}
			return (ExtendedFontDescriptor)dict.GetAnnotation();
		}

		private ExtendedFontDescriptor(TreeNode a)
		: base(a)
		{
		}

		public DictionaryNode Style
		{
			get
			{
				var a = GetRootRecord().GetNode(CacheKey.Style);
				return (a != null) ?
					DictionaryNode.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Style, value?.GetDictionary());
			}
		}

		public NameWrapper Type
		{
			get
			{
				var a = GetRootRecord().GetName(CacheKey.Type);
				return (a != null) ?
					NameWrapper.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
			}
		}
	}
}
