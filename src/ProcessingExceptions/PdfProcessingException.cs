/*
 * Exception for PDF processing failures, built empty, from a message, or from a message and its
 * inner cause.
 */
using System;

namespace ProcessingExceptions
{
  internal class PdfProcessingException : Exception
  {
    public PdfProcessingException()
    {
    }

    public PdfProcessingException(string message)
      : base(message)
    {
    }

    public PdfProcessingException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
