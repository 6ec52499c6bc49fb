/*
 * Exception carrying only a message, which is passed to Exception.
 */
using System;

namespace ModuleWriteExceptions;

internal class ModuleWriteException : Exception
{
	public ModuleWriteException(string message)
		: base(message)
	{
	}
}
