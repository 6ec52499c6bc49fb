using System;

namespace ProcessingExceptions
{
  /// <summary>
  /// Raised when a PDF uses a feature, such as a security handler revision, that is not
  /// supported.
  /// </summary>
  internal class NotSupportedFeatureException : Exception
  {
    public NotSupportedFeatureException(string message)
      : base(message)
    {
    }
  }
}
