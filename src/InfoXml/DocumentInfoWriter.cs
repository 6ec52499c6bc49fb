/*
 * Builds the Metadata element that holds the document info's six text fields as attributes; a
 * missing info object yields an empty element.
 */
using System.Linq;
using System.Xml;
using DocumentInfos;
using DocumentXml;
using XmlWriting;

namespace InfoXml
{
	internal class DocumentInfoWriter : XmlNodeExporterBase<DocumentInfo>
	{
		public DocumentInfoWriter(DocumentInfo info) : base(info)
		{
		}
		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = document.CreateElement("Metadata");
			// A null source still yields a Metadata element, so AppendInfo appends this child in
			// either case.
			if (base.Source() == null)
			{
				return xmlElement;
			}
			// A null field becomes an attribute with an empty value instead of being left out,
			// because CreateAttribute maps null to empty text.
			XmlAttribute xmlAttribute = AttributeFactory.CreateAttribute(document, "Author", base.Source().Author);
			if (xmlAttribute != null)
			{
				xmlElement.Attributes.Append(xmlAttribute);
			}
			XmlAttribute xmlAttribute2 = AttributeFactory.CreateAttribute(document, "Creator", base.Source().Creator);
			if (xmlAttribute2 != null)
			{
				xmlElement.Attributes.Append(xmlAttribute2);
			}
			XmlAttribute xmlAttribute3 = AttributeFactory.CreateAttribute(document, "Keywords", base.Source().Keywords);
			if (xmlAttribute3 != null)
			{
				xmlElement.Attributes.Append(xmlAttribute3);
			}
			XmlAttribute xmlAttribute4 = AttributeFactory.CreateAttribute(document, "Producer", base.Source().Producer);
			if (xmlAttribute4 != null)
			{
				xmlElement.Attributes.Append(xmlAttribute4);
			}
			XmlAttribute xmlAttribute5 = AttributeFactory.CreateAttribute(document, "Subject", base.Source().Subject);
			if (xmlAttribute5 != null)
			{
				xmlElement.Attributes.Append(xmlAttribute5);
			}
			XmlAttribute xmlAttribute6 = AttributeFactory.CreateAttribute(document, "Title", base.Source().Title);
			if (xmlAttribute6 != null)
			{
				xmlElement.Attributes.Append(xmlAttribute6);
			}
			// Attributes appear in the fixed order Author, Creator, Keywords, Producer, Subject,
			// Title.
			return xmlElement;
		}
	}
}
