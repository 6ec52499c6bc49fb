/*
 * Exception type for rendering failures; it only forwards both constructors to DrawingException.
 */
namespace Rendering.Errors {
    internal class RenderException : DrawingErrors.DrawingException {
        public RenderException(string message) : base(message) {
        }

        public RenderException(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
