/*
 * Builds DeviceGrayColor values for a single-component gray space, with one lazily created
 * instance handed to every caller. A blank colour has component 0.0. Building from components
 * needs exactly one value.
 */
using System;
using ColorSpaces;
using Colors.DeviceGray;
using Colors.Models;

namespace ColorConversions.DeviceGray;

/// <summary>
/// Single-component colour space whose colours are DeviceGrayColor values; one shared instance
/// serves every caller.
/// </summary>
internal class DeviceGrayConversion : ColorSpaceBase
{
	private static DeviceGrayConversion instance;

	/// <summary>
	/// The instance is created on the first call and the same object is returned on every later
	/// call.
	/// </summary>
	public static DeviceGrayConversion Instance()
	{
		if (instance == null)
		{
			instance = new DeviceGrayConversion();
		}
		return instance;
	}

	public override ColorModel CreateBlank()
	{
		return new DeviceGrayColor(0.0);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		// Any length other than one, empty arrays included, throws, and the actual length goes
		// into the message.
		if (components.Length != 1)
		{
			string message = ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103170248);
			int length = components.Length;
			throw new Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
		}
		return new DeviceGrayColor(components[0]);
	}

	public override int GetComponentCount()
	{
		return 1;
	}

	public override bool IsDeviceGrayConversion()
	{
		return true;
	}
}
