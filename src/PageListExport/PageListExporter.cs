/*
 * Lists every page of a document as an element holding its zero-based index and the label that the
 * page labels format for that index. The labels are the source, and the page count comes from the
 * document access kept by the constructor. With no labels the root is returned empty, whatever the
 * page count.
 */
using System.Xml;

namespace PageListExport
{
	internal class PageListExporter : XmlWriting.XmlNodeExporterBase<Numerals.RomanFormatter>
	{
		/// <summary>
		/// The page labels are the source; the document is kept for its page count.
		/// </summary>
		public PageListExporter(DocumentAccess.IDocumentAccess document) : base(document.PageLabels)
		{
			documentAccess = document;
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195535789), SharedStateHolder08.Instance);
			if (Source() == null)
			{
				return xmlElement;
			}
			// For three pages this writes indices 0, 1 and 2, labelled with Format(0), Format(1)
			// and Format(2).
			for (int i = 0; i < this.documentAccess.Pages.Count; i++)
			{
				XmlElement xmlElement2 = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596883098), SharedStateHolder08.Instance);
				// A null label becomes an empty string, so a null label is never passed to the
				// attribute factory.
				string text = Source().Format(i) ?? string.Empty;
				XmlAttribute xmlAttribute = DocumentXml.AttributeFactory.CreateAttribute(document, ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882073993), i);
				if (xmlAttribute != null)
				{
					InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(xmlElement2, ChildNodeAccessor.Instance), xmlAttribute, InstanceHolder05.Slot1);
				}
				XmlAttribute xmlAttribute2 = DocumentXml.AttributeFactory.CreateAttribute(document, ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802064580), text);
				if (xmlAttribute2 != null)
				{
					InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(xmlElement2, ChildNodeAccessor.Instance), xmlAttribute2, InstanceHolder05.Slot1);
				}
				SharedStateHolder96.Invoke(xmlElement, xmlElement2, SharedStateHolder96.Instance);
			}
			return xmlElement;
		}

		/// <summary>
		/// Held only to read the page count in BuildElement.
		/// </summary>
		private readonly DocumentAccess.IDocumentAccess documentAccess;
	}
}
