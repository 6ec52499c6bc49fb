using PdfFileSpecs;

namespace ObjectWrappers
{
    internal class ObjectWrapper
    {
        /// <summary>
        /// Keeps one wrapper per file specification by storing it in the host's tag; later calls
        /// return that same instance.
        /// </summary>
        public static ObjectWrapper ForHost(PdfFileSpecification host)
        {
            if (host.GetTag() == null)
            {
                host.SetTag(new ObjectWrapper(host));
            }

            return (ObjectWrapper)host.GetTag();
        }

        private ObjectWrapper(PdfFileSpecification host)
        {
            this.host = host;
        }

        public PdfFileSpecification Host
        {
            get
            {
                return host;
            }
        }

        private readonly PdfFileSpecification host;
    }
}
