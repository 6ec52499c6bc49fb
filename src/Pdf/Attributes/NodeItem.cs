/*
 * Builds the typed wrapper for an attribute dictionary, choosing the class by the Symbol of its O
 * entry. Layout, Table, List and PrintField each map to their own class, and any other owner gets
 * a plain NodeItem.
 */
using Accessibility;
using App.Caching2;
using App.Errors;
using DictionaryBases;
using Editor.ListNumbering;
using Formatting;
using Html.Table;
using PdfNames;
using System;

namespace Pdf.Attributes;

internal class NodeItem : DictionaryBase
{
	/// <exception cref="NullReferenceException"/>
	/// <exception cref="PageException"/>
	/// <exception cref="Exception"/>
	internal static NodeItem CreateFromPOS(Tree.Core.TreeNode o)
	{
		if (o == null)
			throw new NullReferenceException();

		// Null input throws NullReferenceException, a non-dictionary node throws Exception, and a
		// dictionary without O throws PageException.
		if (o.IsGroup())
		{
			// Only certain owners have a specialised class, most do not
			ObjectTree.TreeNode dict = o.AsGroup();
			PdfName owner = dict.GetName(CacheKey.O);
			if (owner == null)
				throw new PageException(ResourceKeyProvider.StringLookup.GetMessage((2039380640 >> 4) ^ 127517050));
			if (owner.Symbol == CacheKey.Layout)
				return TextStyle.CreateFromPOS(dict);
			if (owner.Symbol == CacheKey.Table)
				return TableCellAttributes.CreateFromPOS(dict);
			if (owner.Symbol == CacheKey.List)
				return ListSettings.CreateFromPOS(dict);
			if (owner.Symbol == CacheKey.PrintField)
				return AriaAttributes.CreateFromPOS(dict);
			return new NodeItem(o.AsGroup());
		}
		else
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165390372));
	}

	/// <summary>
	/// Protected, so code outside the class hierarchy must go through CreateFromPOS.
	/// </summary>
	protected NodeItem(ObjectTree.TreeNode dict)
	{
		SetDictionary(dict);
	}
}
