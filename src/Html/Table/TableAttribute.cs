/*
 * Wraps table cell attribute data and its list of headers over the tree model. TableCellAttributes
 * reads and writes name, integer, array and string entries on its root record. Each getter returns
 * null for an absent entry, and each setter unwraps the value or passes null. HeaderCollection
 * wraps the array stored under Headers, and both types reuse a wrapper cached in the node's
 * annotation.
 */
using Editor.ListNumbering;
using Accessibility;
using Html.Table;
using Html.Table.Collections;

namespace Html.Table
{
	using Storage.Stream;

	internal class TableCellAttributes : Pdf.Attributes.NodeItem
	{
		internal static TableCellAttributes CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new TableCellAttributes(dict));
			}

			return (TableCellAttributes)dict.GetAnnotation();
		}

		public static TableCellAttributes CreateDefault()
		{
			// A fresh node gets only a Type entry before it is wrapped, so every other getter
			// returns null until its entry is set.
			ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
			dict.AddChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.Table));
			return CreateFromPOS(dict);
		}

		private TableCellAttributes(ObjectTree.TreeNode a) : base(a)
		{
		}

		public Naming.NameWrapper Scope
		{
			get
			{
				PdfNames.PdfName a = GetRootRecord().GetName(App.Caching2.CacheKey.Scope);
				if (a != null)
				{
					return Naming.NameWrapper.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.Scope, value?.Value);
		}

		public PdfIntegerNumbers.PdfIntegerNumber RowSpan
		{
			get
			{
				// The stored integer is wrapped anew on each read. Setting null hands null to
				// SetChild rather than an integer.
				PdfIntegers.PdfInteger a = GetRootRecord().GetInteger(App.Caching2.CacheKey.RowSpan);
				if (a != null)
				{
					return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.RowSpan, value?.GetInteger());
		}

		public PdfIntegerNumbers.PdfIntegerNumber ColSpan
		{
			get
			{
				PdfIntegers.PdfInteger a = GetRootRecord().GetInteger(App.Caching2.CacheKey.ColSpan);
				if (a != null)
				{
					return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.ColSpan, value?.GetInteger());
		}

		public HeaderCollection Headers
		{
			get
			{
				// Wrapping goes through HeaderCollection.CreateFromPOS, so reading twice from the
				// same array returns the same collection object.
				NodeModel.SequenceNode a = GetRootRecord().GetArray(App.Caching2.CacheKey.Headers);
				if (a != null)
				{
					return HeaderCollection.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.Headers, value?.GetArray());
		}

		public App.Text.TextBinding Summary
		{
			get
			{
				Payloads.BlobNode a = GetRootRecord().GetString(App.Caching2.CacheKey.Summary);
				if (a != null)
				{
					return App.Text.TextBinding.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.Summary, value?.Buffer());
		}
	}
}

namespace Html.Table.Collections
{
	using Accessibility;

	internal class HeaderCollection : PdfArrayBases.PdfArrayBase
	{
		internal static HeaderCollection CreateFromPOS(NodeModel.SequenceNode array)
		{
			if (array.GetAnnotation() == null)
			{
				array.SetAnnotation(new HeaderCollection(array));
			}

			return (HeaderCollection)array.GetAnnotation();
		}

		public static HeaderCollection CreateEmpty() => CreateFromPOS(new NodeModel.SequenceNode());

		/// <summary>
		/// Unlike the dictionary wrappers, the array is attached with InitializeFrom instead of a
		/// base constructor call.
		/// </summary>
		private HeaderCollection(NodeModel.SequenceNode a)
		{
			InitializeFrom(a);
		}

		/// <summary>
		/// Count and every index passed to Insert, RemoveAt, GetItem and SetItem go straight to the
		/// underlying array, so valid ranges follow its rules.
		/// </summary>
		public int Count => GetArray().Count;

		public void Add(App.Text.TextBinding a) => GetArray().Add(a.GetDictionary());
		public void Insert(int a, App.Text.TextBinding b) => GetArray().Insert(a, b.GetDictionary());
		public void RemoveAt(int a) => GetArray().RemoveAt(a);

		public App.Text.TextBinding GetItem(int a)
			=> App.Text.TextBinding.CreateFromPOS(GetArray().GetChild(a).AsSlot());

		public void SetItem(int a, App.Text.TextBinding b)
			=> GetArray().SetChild(a, b.Buffer());
	}
}
