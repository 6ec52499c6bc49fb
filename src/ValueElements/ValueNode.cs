/*
 * Stream-backed bindable node that ShadingBase.CreateFromPOS returns for ShadingType 6, created
 * once per stream and reused through the stream's annotation.
 */
namespace ValueElements
{
    internal class ValueNode : App.Nodes.BindableNode
    {
        internal static ValueNode CreateFromPOS(PdfEncodedStreams.PdfEncodedStream o)
        {
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new ValueNode(o));
            }
            return (ValueNode)(object)o.GetAnnotation();
        }

        private ValueNode(PdfEncodedStreams.PdfEncodedStream o)
          : base(o)
        {
            Runtime.StartupController.Initialize();
        }
    }
}
