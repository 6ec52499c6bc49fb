/*
 * Wraps a PdfEncodedStream in an AudioBinding stored as its annotation, so repeat CreateFromPOS
 * calls return the same object.
 */
using Runtime;
using App.Nodes;
using PdfEncodedStreams;

namespace App.Audio
{
    internal class AudioBinding : BindableNode
    {
        internal static AudioBinding CreateFromPOS(PdfEncodedStream o)
        {
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new AudioBinding(o));
            }
            // A non-AudioBinding annotation already present makes this cast throw.
            return (AudioBinding)o.GetAnnotation();
        }

        private AudioBinding(PdfEncodedStream a)
            : base(a)
        {
            StartupController.Initialize();
        }
    }
}
