/*
 * Holds an enabled flag, off by default, and a PdfVersion that each new instance starts at
 * Version1_7.
 */
using VersionNumbers;

namespace Configuration;

internal class VersionOptions
{
	private bool enabled;

	private PdfVersion version;

	private static readonly VersionOptions defaultOptions;

	[System.Runtime.CompilerServices.SpecialName]
	public bool GetEnabled()
	{
		return enabled;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public PdfVersion Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	public static VersionOptions Default
	{
		get
		{
			return defaultOptions;
		}
	}

	public VersionOptions()
	{
		version = PdfVersion.Version1_7;
	}

	/// <summary>
	/// Builds the one instance Default returns, so setters called on it change what every later
	/// Default reader sees.
	/// </summary>
	static VersionOptions()
	{
		defaultOptions = new VersionOptions();
	}
}
