/*
 * Builds DeviceRgbColor values from exactly three components and reports a fixed count of three.
 * Any array it accepts maps by position onto the colour's three constructor arguments.
 */
using System;
using ColorSpaces;
using Colors.Models;
using DeviceRgbColors;

namespace ColorConversions.DeviceRgb;

/// <summary>
/// Three-component colour space producing DeviceRgbColor values; one shared, lazily built instance.
/// </summary>
internal class DeviceRgbConversion : ColorSpaceBase
{
	private static DeviceRgbConversion instance;

	public static DeviceRgbConversion Instance()
	{
		if (instance == null)
		{
			instance = new DeviceRgbConversion();
		}
		return instance;
	}

	public override ColorModel CreateBlank()
	{
		// The blank colour is all three components at zero.
		return new DeviceRgbColor(0.0, 0.0, 0.0);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		// Any length other than three throws, so an empty or four-entry array never reaches the
		// constructor below. The exception message includes the received length.
		if (components.Length != 3)
		{
			string message = ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682408164);
			int length = components.Length;
			throw new Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
		}
		return new DeviceRgbColor(components[0], components[1], components[2]);
	}

	public override int GetComponentCount()
	{
		return 3;
	}

	public override bool IsDeviceRgbConversion()
	{
		return true;
	}
}
