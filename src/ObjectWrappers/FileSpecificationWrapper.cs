/*
 * Attaches a single wrapper to each PdfFileSpecification through its tag and exposes the wrapped
 * specification as Host.
 */
using PdfFileSpecs;

namespace ObjectWrappers
{
    internal class FileSpecificationWrapper
    {
        /// <summary>
        /// Creates the wrapper on the first call and returns the stored one afterwards.
        /// </summary>
        public static FileSpecificationWrapper ForHost(PdfFileSpecification host)
        {
            if (host.GetTag() == null)
            {
                host.SetTag(new FileSpecificationWrapper(host));
            }

            return (FileSpecificationWrapper)host.GetTag();
        }

        private FileSpecificationWrapper(PdfFileSpecification host)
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
