/*
 * Creates an XmlDocument, passes it with the stream and InstanceHolder35.Slot1 to
 * InstanceHolder35.Invoke, then returns that document.
 */
using System.IO;
using System.Xml;
using XmlExport;
namespace XmlDocumentLoading {
    internal class XmlDocumentLoader : IXmlReader {
        public XmlDocument ReadXmlDocument(Stream stream) {
            XmlDocument xmlDocument = new XmlDocument();
            InstanceHolder35.Invoke(xmlDocument, stream, InstanceHolder35.Slot1);
            return xmlDocument;
        }
    }
}
