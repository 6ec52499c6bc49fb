/*
 * Attaches a RenderBinding to a PdfEncodedStream as its annotation on first request, returning
 * that wrapper on later calls.
 */
using Runtime;
using App.Nodes;
using PdfEncodedStreams;

namespace App.Rendering2
{
    internal class RenderBinding : BindableNode
    {
        internal static RenderBinding CreateFromPOS(PdfEncodedStream o)
        {
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new RenderBinding(o));
            }
            return (RenderBinding)o.GetAnnotation();
        }

        private RenderBinding(PdfEncodedStream a)
            : base(a)
        {
            // Runs after the BindableNode constructor has stored the stream.
            StartupController.Initialize();
        }
    }
}
