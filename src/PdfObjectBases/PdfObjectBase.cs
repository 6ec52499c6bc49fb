/*
 * Wraps an XObject. Create picks the wrapper type from the node's subtype (form, image or
 * PostScript), and GetUnderlying gives back the node as an XObject.
 */
using System;
using Pdf.XObjects;
using PdfWrappers;

namespace PdfObjectBases;

internal class PdfObjectBase : Pdf.Wrappers.DictionaryWrapper
{
	/// <summary>
	/// Checks run in a fixed order, and the first matching subtype test decides the wrapper type. A
	/// node matching none of them throws.
	/// </summary>
	internal static PdfObjectBase Create(XObject node)
	{
		if (node.IsForm())
		{
			return Pdf.FormXObjects2.FormXObject.Wrap((Pdf.FormXObjects.FormXObject)(object)node);
		}
		if (node.IsImage())
		{
			return ObjectWrapper.Wrap((ImageXObject)(object)node);
		}
		if (node.IsPostScript())
		{
			return Pdf.Dictionaries.DictionaryWrapper.Wrap((PostScriptXObject)(object)node);
		}
		throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(60350));
	}

	protected PdfObjectBase(XObject node)
		: base(node)
	{
	}

	public XObject GetUnderlying()
	{
		return (XObject)(object)wrappedDictionary;
	}

	/// <summary>
	/// Returns false here. A caller should test the matching Is method before calling an As method,
	/// because that method's cast throws InvalidCastException on any other wrapper type.
	/// </summary>
	public virtual bool IsDictionary()
	{
		return false;
	}

	public virtual bool IsArray()
	{
		return false;
	}

	public virtual bool IsStream()
	{
		return false;
	}

	/// <summary>
	/// Casts this to the form wrapper, so it succeeds only when Create built a form wrapper.
	/// </summary>
	public Pdf.FormXObjects2.FormXObject AsDictionary()
	{
		return (Pdf.FormXObjects2.FormXObject)(object)this;
	}

	public ObjectWrapper AsArray()
	{
		return (ObjectWrapper)(object)this;
	}

	public Pdf.Dictionaries.DictionaryWrapper AsStream()
	{
		return (Pdf.Dictionaries.DictionaryWrapper)(object)this;
	}
}
