/*
 * Chooses and builds a function object from a PosElement, and gives those objects a shared base.
 * Create tests the element's kind in a fixed order. A dictionary is dispatched on its symbol to
 * one of three factory calls, and a numeric array on its name to one of four constructors. Paged
 * value, paged range, flagged and list item elements each go to their own class, and anything else
 * throws. Subclasses keep the element as context, evaluate through CreateFunction or
 * CreateZeroInputFunction, and may override the Is* queries, which default to false.
 */
using System;
using SingleInputFunctions;
using DZaU4wbtyKtYmVwlAY3;
using N54bbsb5YR9VTh0gKBM;
using TMe8hMbgLdQljkFlTvq;
using ynIFeQbvDIDn8JaHFF6;
using tywHHfbuXCW5wVpkC01;
using Wou5eybGdQMABJquPTo;
using rXMJHmbHhgWPVCi4gvi;

namespace
Functions
{
    /// <summary>
    /// Base class for all calculator functions
    /// </summary>
    internal abstract class FunctionBase
    {
	protected PosElements.PosElement
	context;
	
	internal static FunctionBase Create(
	PosElements.PosElement element)
	{
	    // The checks run in this order, so an element that passes more than one test takes the
	    // first matching branch.
	    if (element.IsDictionary())
	    {
		var symbol = element.AsSymbolItem().UxHFOtV3XF().Symbol;
		if (symbol == PdfKeys.KeyNames.yr7m2L4mnM)
		    return jhKfZibVPmbvsnEP2I3.EHfq82b0HkQSBjeE0b5.cJ9zJeiBRH();
		if (symbol == PdfKeys.KeyNames.KIImlvvLJC)
		    return l8IR1Tb4FncU6k3MleJ.vMm3kEbWEfUncVaG74o.nAezynIbMU();
		if (symbol == PdfKeys.KeyNames.aMbmRYpqOe)
		    return yFoAoebEocliBC1P13D.Vo3OM7bdZtl2XO5JLxg.K1Gzdx1Xvq();
		// A dictionary whose symbol matches none of the three keys throws, with the symbol name
		// appended to the message.
		throw new Exception(Localization.StringResources.iomkOb79isa(50416) + symbol.Name);
	    }
	    else
		if (element.IsNumericArray())
	    {
		// For numeric arrays the symbol is read from the item's Name, not from the symbol item
		// used in the dictionary branch.
		var symbol = element.AsStandardItem().Name.BKtSWDcv2y().Symbol;
		if (symbol == PdfKeys.KeyNames.HjQ6fA3x8P)
		    return new SingleInputFunction(element.AsStandardItem());
		if (symbol == PdfKeys.KeyNames.AKl65G4j4R)
		    return new spS8fAbwU32TZ2A1VJF(element.AsStandardItem());
		if (symbol == PdfKeys.KeyNames.KqbdZ01NIZ)
		    return new CRQhHAbUcIhEO1XEKp3(element.AsDictionaryItem());
		// This last key goes to the extended-item constructor, and any other name reaches the
		// throw with the symbol appended.
		if (symbol == PdfKeys.KeyNames.FIn1gLahHb)
		    return new dVh0IjbZH3YmUkMBURL(element.AsExtendedItem());
		else
		    throw new Exception(Localization.StringResources.iomkOb79isa(50476) + symbol);
	    }
	    else if (element.IsPagedValue())
	    return new e6Gk2hbqNsXdXTpEwdU(element.AsNumericSeries());
	    else if (element.IsPagedRange())
	    return new F077QlbMXLwaceXLPmA(element.AsRangeList());
	    else if (element.IsFlagged())
	    return new hGwmt8b97Mj8ZF6gXx6(element.AsTypedValue());
	    else if (element.IsListItem())
	    return new HeBpvabRP1rMjBg86ka(element.AsPageBinding());
	    else
	    throw new Exception(Localization.StringResources.iomkOb79isa(50530) + element);
	}
	
	protected FunctionBase(PosElements.PosElement element)
	    {
		this.context = element;
	}
	
	public PosElements.PosElement GetContext()
	{
	    return context;
	}
	
	/// <summary>
	/// Normalises each value to its position between lower and upper. For example, lower 0, upper
	/// 10 and value 2.5 give 0.25.
	/// </summary>
	public virtual double[] Interpolate(double[] lower, double[] upper, double[] values)
	{
	    // The result length follows values, so lower and upper need at least as many entries or
	    // indexing throws.
	    var result = new double[values.Length];
	    for (int i = 0; i < values.Length; i++)
	    {
		// When upper equals lower the range is zero, and the double division gives infinity or NaN
		// rather than an exception.
		var range = upper[i] - lower[i];
		// There is no clamping, so values outside the range give results outside 0..1. For
		// example, a value of 12 on 0..10 gives 1.2.
		result[i] = (values[i] - lower[i]) / range;
	    }
	    return result;
	}
	
	public abstract ColorValues.dUfSxpIzeedftDaNuiu CreateZeroInputFunction();
	/// <summary>
	/// SingleInputFunction rejects an inputs array whose length differs from the count its
	/// GetInputCount reports.
	/// </summary>
	public abstract ColorValues.dUfSxpIzeedftDaNuiu CreateFunction(double[] inputs);
	public abstract int GetInputCount();
	/// <summary>
	/// Each Is* query returns false unless a subclass overrides it. SingleInputFunction overrides
	/// IsLinear to return true.
	/// </summary>
	public virtual bool IsLinear()
	{
	    return false;
	}
	public virtual bool IsSampledFunction()
	{
	    return false;
	}
	public virtual bool IsStitchingFunction()
	{
	    return false;
	}
	public virtual bool IsPostScriptFunction()
	{
	    return false;
	}
	public virtual bool IsExponentialFunction()
	{
	    return false;
	}
	public virtual bool IsOperatorFunction()
	{
	    return false;
	}
	public virtual bool IsNoopFunction()
	{
	    return false;
	}
	public virtual bool IsCompositeFunction()
	{
	    return false;
	}
	public virtual bool IsBoundedFunction()
	{
	    return false;
	}
	public virtual bool IsSubsetFunction()
	{
	    return false;
	}
	public virtual bool IsTransformFunction()
	{
	    return false;
	}
	/// <summary>
	/// The As* methods are direct casts, so each throws InvalidCastException when this object is
	/// not of the target type.
	/// </summary>
	public SingleInputFunction AsSingleInputFunction()
	{
	    return (SingleInputFunction)this;
	}
	public spS8fAbwU32TZ2A1VJF AsSampledFunction()
	{
	    return (spS8fAbwU32TZ2A1VJF)this;
	}
	public N54bbsb5YR9VTh0gKBM.e6Gk2hbqNsXdXTpEwdU AsExponentialFunction()
	{
	    return (N54bbsb5YR9VTh0gKBM.e6Gk2hbqNsXdXTpEwdU)this;
	}
	public TMe8hMbgLdQljkFlTvq.dVh0IjbZH3YmUkMBURL AsStitchingFunction()
	{
	    return (TMe8hMbgLdQljkFlTvq.dVh0IjbZH3YmUkMBURL)this;
	}
	public ynIFeQbvDIDn8JaHFF6.F077QlbMXLwaceXLPmA AsPostScriptFunction()
	{
	    return (ynIFeQbvDIDn8JaHFF6.F077QlbMXLwaceXLPmA)this;
	}
	public tywHHfbuXCW5wVpkC01.
	CRQhHAbUcIhEO1XEKp3 AsOperatorFunction()
	{
	    return (tywHHfbuXCW5wVpkC01.CRQhHAbUcIhEO1XEKp3)this;
	}
	public Wou5eybGdQMABJquPTo.
	hGwmt8b97Mj8ZF6gXx6 AsNoopFunction()
	{
	    return (Wou5eybGdQMABJquPTo.hGwmt8b97Mj8ZF6gXx6)this;
	}
	public rXMJHmbHhgWPVCi4gvi.HeBpvabRP1rMjBg86ka AsTransformFunction()
	{
	    return (rXMJHmbHhgWPVCi4gvi.HeBpvabRP1rMjBg86ka)this;
	}
    }
}
