/*
 * Wraps a tree node as list settings with a single numbering entry. CreateDefault gives a new node
 * a Type entry built from CacheKey.List, and CreateFromPOS reuses the wrapper stored in the node's
 * annotation.
 */
using Editor.ListNumbering;
using Accessibility;
using Html.Table;

namespace Editor.ListNumbering
{
	internal class ListSettings : Pdf.Attributes.NodeItem
	{
		internal static ListSettings CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new ListSettings(dict));
			}

			return (ListSettings)dict.GetAnnotation();
		}

		public static ListSettings CreateDefault()
		{
			ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
			dict.AddChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.List));
			return CreateFromPOS(dict);
		}

		private ListSettings(ObjectTree.TreeNode a) : base(a)
		{
		}

		public Naming.NameWrapper ListNumbering
		{
			get
			{
				PdfNames.PdfName a = GetRootRecord().GetName(App.Caching2.CacheKey.ListNumbering);
				if (a != null)
				{
					return Naming.NameWrapper.CreateFromPOS(a);
				}

				return null;
			}
			// A null value passes null to SetChild instead of a name.
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.ListNumbering, value?.Value);
		}
	}
}
