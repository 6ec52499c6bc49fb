using System;

namespace Exceptions2;

/// <summary>
/// Thrown when writing the module fails.
/// </summary>
internal class ModuleWriteException : Exception
{
	public ModuleWriteException(string message)
		: base(message)
	{
	}
}
