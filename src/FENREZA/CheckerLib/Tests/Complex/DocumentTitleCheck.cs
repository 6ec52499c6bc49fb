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
    /// This class contains the implementation of the check checking: Document contains title
    /// </summary>
    internal class DocumentTitleCheck : PdfCheckBase
    {
        /// <summary>
        /// Stays false when the document has no metadata stream, and OnDocumentEnd then reports one
        /// failure.
        /// </summary>
        private bool _foundMetadata;

        /// <summary>
        /// handler for the start of a metadata stream
        /// </summary>
        /// <param name="package">The metadata package for the XMP-Metadata stream</param>
        public override void OnMetadataStart(MetadataStart package)
        {
            // This is set before parsing, so malformed metadata gives one failure from the catch
            // block and none at document end.
            _foundMetadata = true;

            try
            {
                using (ByteBuffer buffer = new ByteBuffer(package.GetBytes()))
                {
                    var trailers = XmlDocumentWrapper.ReadXmlDocument(buffer).GetElementsByTagName("x:xmpmeta").Cast<XmlNode>().ToList();

                    if (trailers.Count == 0)
                        AddFailure(Properties.Resources.CheckFailDocumentContainsTitle, -1, null, null);
                    else
                    {
                        // Passes only when a direct child of rdf:RDF in the first x:xmpmeta is
                        // named exactly "title" and has non-empty inner text. Prefixed names such
                        // as "dc:title" do not match the ordinal comparison.
                        if (trailers.Cast<XmlNode>().First().Cast<XmlNode>().Where(node => node.Name.Equals("rdf:RDF", StringComparison.Ordinal)).Any(node => node.Cast<XmlNode>().Any(innerNode => innerNode.Name.Equals("title", StringComparison.Ordinal) && !string.IsNullOrEmpty(innerNode.InnerText))))
                            IncrementPassed();
                        else
                            AddFailure(Properties.Resources.CheckFailDocumentContainsTitle, -1, null, null);
                    }
                }
            }
            catch (Exception)
            {
                // A metadata stream that cannot be read or parsed is treated as having no title.
                AddFailure(Properties.Resources.CheckFailDocumentContainsTitle, -1, null, null);
            }
        }

        /// <summary>
        /// Handler called at document end
        /// </summary>
        public override void OnDocumentEnd()
        {
            // Report the error
            if (!_foundMetadata)
                AddFailure(Properties.Resources.CheckFailDocumentContainsTitle, -1, null, null);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_DOCUMENT_CONTAINS_TITLE";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDocumentContainsTitle;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
