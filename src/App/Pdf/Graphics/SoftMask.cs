using App.Caching2;
using Pdf.GraphicsState;
using Naming;
using Model3;

namespace App.Pdf.Graphics;

/// <summary>
/// Holds a soft mask (SMask) value, which is either a SoftMaskDictionary or a NameWrapper.
/// </summary>
internal class SoftMask
{
	private PdfObject maskValue;

	[System.Runtime.CompilerServices.SpecialName]
	public PdfObject GetValue()
	{
		return maskValue;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetValue(PdfObject value)
	{
		maskValue = value;
	}

	/// <summary>
	/// A new soft mask with no arguments points to a NameWrapper built from CacheKey.None.
	/// </summary>
	public SoftMask()
	{
		SetValue(NameWrapper.FromKey(CacheKey.None));
	}

	/// <summary>
	/// Keeps one SoftMask per dictionary in its tag, so repeated calls return the same
	/// instance.
	/// </summary>
	public static SoftMask Wrap(SoftMaskDictionary dictionary)
	{
		if (dictionary.GetTag() is null)
		{
			dictionary.SetTag(new SoftMask(dictionary));
		}
		return (SoftMask)dictionary.GetTag();
	}

	internal SoftMask(SoftMaskDictionary dictionary)
	{
		SetValue(dictionary);
	}

	internal SoftMask(NameWrapper name)
	{
		SetValue(name);
	}

	/// <summary>
	/// The copy wraps the value's GetNext result and is cast to the same kind as the current
	/// value.
	/// </summary>
	public SoftMask Clone()
	{
		if (GetValue() is SoftMaskDictionary)
		{
			return new SoftMask((SoftMaskDictionary)GetValue().GetNext());
		}
		return new SoftMask((NameWrapper)GetValue().GetNext());
	}

	/// <summary>
	/// Two NameWrapper values match when their Symbol values are equal. Any other pair matches
	/// only when both are the same reference object.
	/// </summary>
	public static bool AreEquivalent(SoftMask left, SoftMask right)
	{
		if (left == null && right == null)
		{
			return true;
		}
		if (left == null || right == null)
		{
			return false;
		}
		if (left.GetValue() is NameWrapper && right.GetValue() is NameWrapper)
		{
			return (left.GetValue() as NameWrapper).Value.Symbol == (right.GetValue() as NameWrapper).Value.Symbol;
		}
		return left == right;
	}
}
