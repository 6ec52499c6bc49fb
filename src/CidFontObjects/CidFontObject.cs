/*
 * Wraps a TreeNode as a CID font, cached in the node's annotation, and exposes its CIDToGIDMap
 * entry as a wrapped object read from the root record.
 */
namespace CidFontObjects
{
	using PdfCidFonts;
	using ObjectTree;
	using NavigationSettings;
	using Model3;
	using App.Caching2;

	internal class CidFontObject : PdfCidFont
	{
		internal static CidFontObject CreateFromPOS(TreeNode dict)
		{
			if (dict.GetAnnotation() == null) 
			{
				dict.SetAnnotation(new CidFontObject(dict));
			}
			return (CidFontObject)dict.GetAnnotation();
		}

		private CidFontObject(TreeNode a)
		{
			SetDictionary(a);
		}

		public PdfObject CIDToGIDMap
		{
			get
			{
				// A missing entry yields null; a present node is wrapped by
				// ProcessingSettings.CreateFromPOS.
				var a = GetRootRecord().GetNode(CacheKey.CIDToGIDMap);
				return (a != null) ?
					ProcessingSettings.CreateFromPOS(a)
					: null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.CIDToGIDMap, value?.GetDictionary());
			}
		}
	}
}
