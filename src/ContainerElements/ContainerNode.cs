/*
 * Wraps an encoded stream as a bindable node, which ShadingBase.CreateFromPOS builds for
 * ShadingType 4.
 */
namespace ContainerElements
{
    internal class ContainerNode : App.Nodes.BindableNode
    {
        internal static ContainerNode CreateFromPOS(PdfEncodedStreams.PdfEncodedStream o)
        {
            // Only one wrapper is made per stream; it is kept as the annotation and returned on
            // later calls.
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new ContainerNode(o));
            }
            return (ContainerNode)(object)o.GetAnnotation();
        }

        private ContainerNode(PdfEncodedStreams.PdfEncodedStream o):base(o)
        {
            Runtime.StartupController.Initialize();
        }
    }
}
