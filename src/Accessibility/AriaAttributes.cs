/*
 * Wraps a tree node as an attribute object holding a role, a label and a description.
 * CreateFromPOS keeps one wrapper per node in the node's annotation, and CreateDefault first
 * builds a fresh node with a Type entry. Each getter reads its entry from the root record and
 * returns null when it is absent; each setter writes through SetChild.
 */
using Editor.ListNumbering;
using Accessibility;
using Html.Table;
using Html.Table.Collections;

namespace Accessibility
{
	internal class AriaAttributes : Pdf.Attributes.NodeItem
	{
		/// <summary>
		/// A wrapper is created only when the node has no annotation yet, so a second call returns
		/// the stored one. If the node is already annotated with a different type, the cast throws
		/// InvalidCastException.
		/// </summary>
		internal static AriaAttributes CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new AriaAttributes(dict));
			}

			return (AriaAttributes)dict.GetAnnotation();
		}

		public static AriaAttributes CreateDefault()
		{
			ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
			dict.AddChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.PrintField));
			return CreateFromPOS(dict);
		}

		private AriaAttributes(ObjectTree.TreeNode a) : base(a)
		{
		}

		public Naming.NameWrapper Role
		{
			get
			{
				PdfNames.PdfName a = GetRootRecord().GetName(App.Caching2.CacheKey.Role);
				if (a != null)
				{
					return Naming.NameWrapper.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.Role, value?.Value);
		}

		public Naming.NameWrapper GetLabel()
		{
			PdfNames.PdfName a = GetRootRecord().GetName(App.Caching2.CacheKey.Label);
			if (a != null)
			{
				return Naming.NameWrapper.CreateFromPOS(a);
			}

			return null;
		}

		public void SetLabel(Naming.NameWrapper a)
			=> GetRootRecord().SetChild(App.Caching2.CacheKey.Label, a?.Value);

		public App.Text.TextBinding Desc
		{
			get
			{
				Payloads.BlobNode a = GetRootRecord().GetString(App.Caching2.CacheKey.Desc);
				if (a != null)
				{
					return App.Text.TextBinding.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.Desc, value?.Buffer());
		}
	}
}
