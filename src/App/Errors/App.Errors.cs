/*
 * Exception carrying a message, and optionally the exception that caused it, for page-level
 * failures.
 */
using System;

namespace App.Errors
{
    internal class PageException : Exception
    {
        public PageException(string message) : base(message)
        {
        }

        public PageException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
