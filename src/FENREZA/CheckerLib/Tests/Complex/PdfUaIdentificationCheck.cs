using FENREZA.Matterhorn;
using Buffers;
using CheckVisitors;
using Metadata;
using System;
using System.Linq;
using System.Xml;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: PDFA --> Document contains PDFUAIdentification
    /// </summary>
    internal class PdfUaIdentificationCheck : PdfCheckBase
    {
        /// <summary>
        /// Stays false when the document has no metadata stream, and OnDocumentEnd then reports
        /// exactly one failure.
        /// </summary>
        private bool _foundMetadata;

        /// <summary>
        /// handler for the start of a metadata stream
        /// </summary>
        /// <param name="package">The metadata package for the XMP-Metadata stream</param>
        public override void OnMetadataStart(MetadataStart package)
        {
            // This is set before parsing, so a stream that fails to parse is reported once by the
            // catch block and not again at document end.
            _foundMetadata = true;

            try
            {
                using (ByteBuffer buffer = new ByteBuffer(package.GetBytes()))
                {
                    // Only elements named exactly x:xmpmeta are found, so a different namespace
                    // prefix yields no match and a failure.
                    var trailers = XmlDocumentWrapper.ReadXmlDocument(buffer).GetElementsByTagName("x:xmpmeta").Cast<XmlNode>().ToList();

                    if (trailers.Count == 0)
                        AddFailure(Properties.Resources.CheckFailDocumentContainsPDFUAIdentification, -1, null, null);
                    else
                    {
                        // Only the first x:xmpmeta element is examined and any later ones are
                        // ignored.
                        var firstTrailer = trailers.Cast<XmlNode>().First();

                        var pdfUaIdentificationTrailers =
                            firstTrailer.Cast<XmlNode>().Where(node => node.Name.Equals("rdf:RDF", StringComparison.Ordinal))
                                .ToList();

                        // The identification may appear as an attribute on rdf:RDF. Names are
                        // compared ordinally against "pdfuaid", so an attribute such as
                        // "pdfuaid:part" does not match.
                        var containsAttributeValueCondition = pdfUaIdentificationTrailers
                            .Select(node => node.Attributes)
                            .Any(attributes => attributes != null && attributes.Cast<XmlAttribute>().Any(attribute => attribute.Name.Equals("pdfuaid", StringComparison.Ordinal)));

                        // The identification may also appear as a direct child of rdf:RDF.
                        // Grandchildren are not searched.
                        var containsChildNodeValueCondition = pdfUaIdentificationTrailers
                            .Any(node => node.Cast<XmlNode>()
                                .Any(innerNode => innerNode.Name.Equals("pdfuaid", StringComparison.Ordinal)));

                        if (containsAttributeValueCondition || containsChildNodeValueCondition)
                            IncrementPassed();
                        else
                            AddFailure(Properties.Resources.CheckFailDocumentContainsPDFUAIdentification, -1, null, null);
                    }
                }
            }
            catch (Exception)
            {
                // Any parse or read error counts as a missing identification and is never
                // rethrown.
                AddFailure(Properties.Resources.CheckFailDocumentContainsPDFUAIdentification, -1, null, null);
            }
        }

        /// <summary>
        /// Handler called at document end
        /// </summary>
        public override void OnDocumentEnd()
        {
            // Report the error
            if (!_foundMetadata)
                AddFailure(Properties.Resources.CheckFailDocumentContainsPDFUAIdentification, -1, null, null);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_DOCUMENT_CONTAINS_PDFUA_IDENTIFICATION";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDocumentContainsPDFUAIdentification;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 1;
    }
}
