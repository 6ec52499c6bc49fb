using App.Caching2;
using Pdf.GraphicsState;
using Naming;
using Model3;

namespace Expressions;

/// <summary>
/// Holds a PdfObject target, which is either a SoftMaskDictionary or a NameWrapper.
/// </summary>
internal class SymbolReference
{
	private PdfObject target;

	[System.Runtime.CompilerServices.SpecialName]
	public PdfObject GetTarget()
	{
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetTarget(PdfObject value)
	{
		target = value;
	}

	/// <summary>
	/// A new reference with no arguments points to a NameWrapper built from CacheKey.None.
	/// </summary>
	public SymbolReference()
	{
		SetTarget(NameWrapper.FromKey(CacheKey.None));
	}

	/// <summary>
	/// Keeps one SymbolReference per dictionary in its tag, so repeated calls return the same
	/// instance.
	/// </summary>
	public static SymbolReference Wrap(SoftMaskDictionary dictionary)
	{
		if (dictionary.GetTag() is null)
		{
			dictionary.SetTag(new SymbolReference(dictionary));
		}
		return (SymbolReference)dictionary.GetTag();
	}

	internal SymbolReference(SoftMaskDictionary dictionary)
	{
		SetTarget(dictionary);
	}

	internal SymbolReference(NameWrapper name)
	{
		SetTarget(name);
	}

	/// <summary>
	/// The copy wraps the target's GetNext result and is cast to the same kind as the current
	/// target.
	/// </summary>
	public SymbolReference Clone()
	{
		if (GetTarget() is SoftMaskDictionary)
		{
			return new SymbolReference((SoftMaskDictionary)GetTarget().GetNext());
		}
		return new SymbolReference((NameWrapper)GetTarget().GetNext());
	}

	/// <summary>
	/// Two NameWrapper targets match when their Symbol values are equal. Any other pair matches
	/// only when both are the same reference object.
	/// </summary>
	public static bool AreEquivalent(SymbolReference left, SymbolReference right)
	{
		if (left == null && right == null)
		{
			return true;
		}
		if (left == null || right == null)
		{
			return false;
		}
		if (left.GetTarget() is NameWrapper && right.GetTarget() is NameWrapper)
		{
			return (left.GetTarget() as NameWrapper).Value.Symbol == (right.GetTarget() as NameWrapper).Value.Symbol;
		}
		return left == right;
	}
}
