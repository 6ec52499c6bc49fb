/*
 * Function that takes exactly one input and is built from a StandardItem. Both evaluation methods
 * wrap the input value and this function in a vEYIe2boFx9VMHqyOtv.
 */
using System;

namespace
SingleInputFunctions
{
    /// <summary>
    /// 1 In: C1
    /// </summary>
    class SingleInputFunction :
	Functions.FunctionBase
    {
	internal
	SingleInputFunction
	(asys6jslV0JSebWwhKG.StandardItem item) :
	    base(item)
	{
	}
	
	public override ColorValues.dUfSxpIzeedftDaNuiu
	CreateZeroInputFunction()
	{
	    return new qot9Afb3UYiSmx0AbyG.vEYIe2boFx9VMHqyOtv(0, this);
	}
	
	public override ColorValues.dUfSxpIzeedftDaNuiu
	CreateFunction(double[] inputs)
	{
	    // Any other count throws, with the received length appended to the message. The zero-input
	    // form passes 0 instead.
	    if (inputs.Length != 1)
		throw new Exception(Localization.StringResources.iomkOb79isa(50576) +
		inputs.Length);
	    return new qot9Afb3UYiSmx0AbyG.vEYIe2boFx9VMHqyOtv(inputs[0], this);
	}
	public override int GetInputCount()
	{
	    return 1;
	}
	public override bool IsLinear()
	{
	    return true;
	}
    }
}
