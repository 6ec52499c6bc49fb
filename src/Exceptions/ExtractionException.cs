/*
 * Exception type for extraction failures, offering the three standard constructor forms that chain
 * to Exception.
 */
namespace Exceptions;

using System;

class ExtractionException : Exception
{
	public ExtractionException()
	{
	}

	public ExtractionException(string message)
		: base(message)
	{
	}

	public ExtractionException(
		string message, Exception innerException)
		: base(message, innerException)
	{ }
}
