/*
 * Reads the AcroForm's XFA entry, either as one stream or as an array whose parts are joined into
 * one buffer, and parses it as XML. The document fails when any namespace node has exactly the XFA
 * template 3.3 URI, and otherwise a pass is counted. An entry of any other kind ends the check
 * with no result.
 */
using FENREZA.Matterhorn;
using App.Caching2;
using Buffers;
using CheckVisitors;
using Forms;
using FormWrappers;
using NodeModel;
using PdfEncodedStreams;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Properties = FENREZA.Matterhorn.Properties;

namespace XfaChecks
{
    internal class XfaNotDynamicCheck : PdfCheckBase
    {
        public override void OnAcroFormStart(FieldsWrapper context)
        {
            var obj = context.GetInner().GetRootRecord().GetChild(CacheKey.XFA);

            XmlDocument doc;
            if (obj is PdfEncodedStream stream)
                using (var blubber = new ByteBuffer(stream.GetDecodedData()))
                    doc = XmlDocumentWrapper.ReadXmlDocument(blubber);
            else if (obj is SequenceNode arr)
            {
                // Dump it into one stream.
                using (var blubber = new ByteBuffer(65536))
                {
                    // The XFA array alternates packet names and streams, so starting at 1 and
                    // stepping by 2 visits only the streams; entries that are not streams are
                    // skipped.
                    for (int i = 1; i < arr.Count; i += 2)
                    {
                        var part = arr.GetChild(i) as PdfEncodedStream;
                        if (part != null)
                            part.GetDecodedData().WriteTo(blubber, 0L, part.GetDecodedData().Length);
                    }

                    // Rewinds after writing so the parser reads from the start of the joined data.
                    blubber.Seek(0L, SeekOrigin.Begin);
                    doc = XmlDocumentWrapper.ReadXmlDocument(blubber);
                }
            }
            else
                return;

            // The comparison is ordinal and exact, so other template versions, or the URI without
            // its trailing slash, do not match.
            if (doc.SelectNodes("//namespace::node()").Cast<XmlNode>().Any(node => string.Equals(node.Value, "http://www.xfa.org/schema/xfa-template/3.3/", StringComparison.Ordinal)))
                AddFailure(Properties.Resources.CheckFailXFAIsNotDynamic, -1, null, null);
            else
                IncrementPassed();
        }

        public override string Id
        {
            get { return "IsNotXFADynamic"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionXFAIsNotDynamic; }
        }

        public override uint UAWeight
        {
            get { return 1; }
        }
    }
}
